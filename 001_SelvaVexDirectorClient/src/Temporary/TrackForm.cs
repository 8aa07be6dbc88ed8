// TEMPORARY placeholder for the track window while src\Track is out of the build; the track helper deletes this file.
using System;
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Track
{
	public class TrackForm : MasterForm
	{
		public TrackForm(Guid trackId, Master master)
			: base(trackId, master)
		{
		}
	}
}
