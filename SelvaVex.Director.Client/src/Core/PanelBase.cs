/*
 * Base for content panels, created hidden, that connect to their host's domain when loaded. On
 * Load it takes the Domain from the hosting MasterForm's Master, subscribes to pulse and
 * access-change events and calls both hooks once. The first visibility change calls FirstDisplay,
 * and closing the master form unsubscribes. The panel must sit on a MasterForm whose Master is
 * set.
 */
using System;
using System.Windows.Forms;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Core
{
	internal class PanelBase : UserControl
	{
		private DirectorPermission _requiredPermission;
		private Guid _key = Guid.NewGuid();

		public PanelBase()
		{
			_requiredPermission = DirectorPermission.None;

			// Hidden before VisibleChanged is subscribed, so this change doesn't count as the
			// first display.
			Visible = false;
			Load += new EventHandler(_Load);
			VisibleChanged += new EventHandler(_VisibleChanged);
		}

		public Guid Key { get { return _key; } }
		public string Parameter { get; set; }

		public virtual DirectorPermission RequiredPermission
		{
			get { return _requiredPermission; }
			set { _requiredPermission = value; }
		}

		protected Domain Domain { get; private set; }

		protected virtual void DomainPulse(Domain domain)
		{
		}

		protected virtual void DomainAccessChanged(Domain domain)
		{
		}

		protected virtual void FirstDisplay()
		{
		}

		//all solitary forms should be MasterForms
		private MasterForm _MasterForm
		{
			get { return ParentForm as MasterForm; }
		}

		void _VisibleChanged(object sender, EventArgs e)
		{
			if ((!DesignMode) && null != Domain)
				FirstDisplay();

			// The handler removes itself, so this runs on the first visibility change only.
			VisibleChanged -= new EventHandler(_VisibleChanged);
		}

		void _Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				_MasterForm.FormClosing += new FormClosingEventHandler(_MasterForm_FormClosing);

				Domain = _MasterForm.Master.Domain;
				Domain.Pulse += new EventHandler<DomainPulseEventArgs>(_Domain_Pulse);
				Domain.AccessChanged += new EventHandler(_Domain_AccessChanged);

				DomainPulse(_MasterForm.Master.Domain);
				DomainAccessChanged(_MasterForm.Master.Domain);
			}
		}

		private void _MasterForm_FormClosing(object sender, EventArgs e)
		{
			//null != Domain check: Domain is not initialized until the Load event,
			//	and FormClosing may occur before Load.
			if (!DesignMode && null != Domain)
			{
				Domain.Pulse -= new EventHandler<DomainPulseEventArgs>(_Domain_Pulse);
				Domain.AccessChanged -= new EventHandler(_Domain_AccessChanged);
			}
		}

		private void _Domain_AccessChanged(object sender, EventArgs e)
		{
			DomainAccessChanged(sender as Model.Domain);
		}

		private void _Domain_Pulse(object sender, DomainPulseEventArgs e)
		{
			// Pulses reach the hook only when successful and while the panel is visible.
			if (e.Succes && Visible)
				DomainPulse(sender as Model.Domain);
		}
	}
}
