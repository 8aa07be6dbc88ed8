/*
 * Base window that takes the shared icon and, when given a Master, gets an id (a new one if none
 * is passed) and registers itself with that Master.
 */
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Core
{
	public class MasterForm : Form
	{
		public MasterForm()
		{
			Icon = global::SelvaVex.Branding.NorretraGraphics.SelvaVex.Director.Icon;
		}

		public MasterForm(Master master)
			: this(Guid.NewGuid(), master)
		{
		}

		public MasterForm(Guid id, Master master)
			: this()
		{
			Id = id;
			Master = master;
			Master.RegisterForm(this);
		}

		public Guid Id { get; private set; }
		public Master Master { get; private set; }
	}
}
