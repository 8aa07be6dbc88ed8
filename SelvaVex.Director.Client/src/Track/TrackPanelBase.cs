using System;
using System.Windows.Forms;
using SelvaVex.Director.Client.Core;
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Track
{
	/// <summary>
	/// Base of the panels of a track window. It keeps its own pulse subscription, because some
	/// panels override DomainPulse without calling the base: each successful pulse reports a
	/// change of the track's process state, and runs PanelPulse while the panel is visible and no
	/// pause is held.
	/// </summary>
	internal class TrackPanelBase : PanelBase
	{
		private int _pauses;
		private bool _resumePending;
		private ProcessState? _lastState;

		public TrackPanelBase()
		{
			Load += new EventHandler(_Load);
		}

		/// <summary>
		/// The track of the hosting TrackForm; null until the panel sits in one (and in the designer).
		/// </summary>
		protected Model.Track Track
		{
			get { return (ParentForm as TrackForm)?.Track; }
		}

		/// <summary>
		/// Periodic refresh while visible; runs on the UI thread.
		/// </summary>
		protected virtual void PanelPulse()
		{
		}

		/// <summary>
		/// Called on Load with the current state, then whenever a pulse brings another state.
		/// </summary>
		protected virtual void ProcessStateChange(ProcessState newState)
		{
		}

		/// <summary>
		/// Suspends PanelPulse until the returned handle is disposed. Pauses nest: the pulse runs
		/// again when the last one ends, and at once then if any of them asked for pulseOnResume.
		/// </summary>
		protected IDisposable PausePulse(bool pulseOnResume)
		{
			_pauses++;
			return new Pause(this, pulseOnResume);
		}

		private void _Load(object sender, EventArgs e)
		{
			if (DesignMode || Track == null)
				return;

			Domain.Pulse += new EventHandler<DomainPulseEventArgs>(_Domain_Pulse);
			ParentForm.FormClosed += (s, a) => Domain.Pulse -= new EventHandler<DomainPulseEventArgs>(_Domain_Pulse);
			_Pulse();
		}

		private void _Domain_Pulse(object sender, DomainPulseEventArgs e)
		{
			if (e.Succes)
				_Pulse();
		}

		private void _Pulse()
		{
			ProcessState state = Track.ProcessState;
			if (_lastState != state)
			{
				_lastState = state;
				ProcessStateChange(state);
			}

			if (Visible && _pauses == 0)
				PanelPulse();
		}

		private class Pause : IDisposable
		{
			private TrackPanelBase _panel;
			private readonly bool _pulseOnResume;

			public Pause(TrackPanelBase panel, bool pulseOnResume)
			{
				_panel = panel;
				_pulseOnResume = pulseOnResume;
			}

			public void Dispose()
			{
				// A second Dispose does not release another pause.
				if (_panel == null)
					return;
				var panel = _panel;
				_panel = null;
				panel._resumePending |= _pulseOnResume;
				if (--panel._pauses == 0 && panel._resumePending)
				{
					panel._resumePending = false;
					if (panel.Visible && !panel.IsDisposed)
						panel.PanelPulse();
				}
			}
		}
	}
}
