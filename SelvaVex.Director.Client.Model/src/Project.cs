/*
 * Project is a model view over one project row from the master pulse data. The project's
 * properties read the current row, and Tracks holds the project's tracks across refreshes.
 */
using System;
using MasterProxy = SelvaVex.Director.Client.Model.MasterProxy;

namespace SelvaVex.Director.Client.Model
{
	public class Project
	{
		private MasterProxy.MasterPulseDataSet.ProjectTableRow _row;

		public Project(Domain domain, MasterProxy.MasterPulseDataSet.ProjectTableRow row)
		{
			_row = row;
			Tracks = new System.Collections.Generic.Dictionary<Guid, Track>();
		}

		public Guid ProjectID { get { return _row.ProjectID; } }
		public string ProjectName { get { return _row.ProjectName; } }
		/// <summary>
		/// The stored integer is cast straight to the enum, so a value without a defined member
		/// passes through unchecked.
		/// </summary>
		public ProjectMode ProjectMode { get { return (ProjectMode)_row.ProjectMode; } }

		public System.Collections.Generic.Dictionary<Guid, Track> Tracks { get; private set; }
		/// <summary>
		/// Replacing the row updates ID, name and mode on the next read while leaving the Tracks
		/// dictionary and its contents in place.
		/// </summary>
		public void SetRow(MasterProxy.MasterPulseDataSet.ProjectTableRow row)
		{
			_row = row;
		}

		public override string ToString()
		{
			return ProjectName;
		}
	}
}
