/*
 * Shows a modal wait dialog while a callback runs on a background worker, and keeps it open until
 * the track's domain pulses with a changed process state or an error. Run builds the form and _Run
 * starts the optional timer and the worker, then blocks in ShowDialog. The worker polls a _stop
 * flag under lock(this), set by the pulse handler or by _Run once the dialog closes. Normal
 * completion closes the dialog with OK. An exception from the callback, or the timeout, shows a
 * text box and an Ok button, which closes the dialog with Cancel.
 */
using SelvaVex.Branding;
using SelvaVex.Director.Client.Model;
using System;
using System.Threading;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Track.Common
{
  public class WaitForm : Form
  {
    #region Public API
    /// <summary>
    /// Invoked on the worker thread, not the UI thread, with the parameters given to Run.
    /// </summary>
    public delegate void CallBack(params string[] parms);
    #endregion

    #region Private members
    private SelvaVex.Director.Client.Model.Track _track;
    /// <summary>
    /// Compared against on every pulse; any change from this value ends the wait.
    /// </summary>
    private SelvaVex.Director.ProcessState _initState;
    private System.ComponentModel.BackgroundWorker _worker;
    private WaitForm.CallBack _callBack;
    private string[] _parms;
    /// <summary>
    /// Shared between threads and always read and written under lock(this).
    /// </summary>
    private bool _stop;
    private System.Windows.Forms.Timer _timer;
    #endregion

    #region Satisfy designer requirement
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button _buttonOk;
    private System.Windows.Forms.ProgressBar _progressBar;
    private System.Windows.Forms.TextBox _textBoxError;
    #endregion

    private WaitForm(SelvaVex.Director.Client.Model.Track track)
    {
      this.InitializeComponent();

      this.Icon = SelvaVex.Branding.HoppGraphics.SelvaVex.Director.Icon;

      _track = track;

      // Captured before the callback runs, so a state change the callback causes counts as a
      // change.
      _initState = track.ProcessState;

      _timer = new System.Windows.Forms.Timer();
      _timer.Tick += _timer_Tick;

      _worker = new System.ComponentModel.BackgroundWorker();
      _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
      _worker.DoWork += _worker_DoWork;

      // Stays subscribed for the form's lifetime; Dispose removes the handler.
      track.Domain.Pulse += _Domain_Pulse;
    }

    /// <summary>
    /// Blocks until the dialog closes; timeOut is in milliseconds, and zero or less disables the
    /// timeout prompt.
    /// </summary>
    internal static void Run(SelvaVex.Director.Client.Model.Track track, string text, int timeOut, WaitForm.CallBack callBack, params string[] parms)
    {
      using (WaitForm dlg = new WaitForm(track))
      {
        dlg._Run(text, timeOut, callBack, parms);
      }
    }

    private void _Domain_Pulse(object sender, DomainPulseEventArgs e)
    {
      // A pulse where the state is unchanged and there is no error leaves the worker waiting.
      if (_initState == _track.ProcessState && _track.Error == null) return;

      lock (this)
      {
        _stop = true;
      }
    }

    private void _worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      _callBack(_parms);

      // A qualifying pulse or the closing of the dialog ends this loop. It checks the flag every
      // 100 ms.
      while (true)
      {
        Thread.Sleep(100);

        lock (this)
        {
          if (_stop) break;
        }
      }
    }

    private void _worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      try
      {
        // Setting DialogResult on a modal form closes it.
        if (null == e.Error)
          this.DialogResult = DialogResult.OK;
        else
        {
          _progressBar.Visible = false;

          _textBoxError.Visible = true;
          _buttonOk.Visible = true;
          _textBoxError.Text = e.Error.Message;

          Text = "Error";
          ActiveControl = _buttonOk;
        }
      }
      finally
      {
        // Runs on both paths, so a late tick cannot overwrite the error text.
        _timer.Stop();
      }
    }

    private void _Run(string text, int timeOut, WaitForm.CallBack callBack, params string[] parms)
    {
      if (0 < timeOut)
      {
        _timer.Interval = timeOut;
        _timer.Start();
      }

      this.Text = text;
      _callBack = callBack;
      _parms = parms;
      _stop = false;

      _worker.RunWorkerAsync();

      this.ShowDialog();

      // Closed, also by the user giving up: the worker stops waiting, and its completion no
      // longer reaches this form, which is disposed next.
      _worker.RunWorkerCompleted -= _worker_RunWorkerCompleted;
      lock (this)
      {
        _stop = true;
      }
    }

    private void _timer_Tick(object sender, EventArgs e)
    {
      // Stopped first so the prompt appears only once, not every interval.
      _timer.Stop();

      _textBoxError.Visible = true;
      _buttonOk.Visible = true;
      _textBoxError.Text = "The action seems to be taking longer than normal. Click the Ok button to stop waiting";

      ActiveControl = _buttonOk;
    }

    #region Satify designer requirement
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // Unhooking here stops the domain from reaching a disposed form.
      if (disposing)
        _track.Domain.Pulse -= _Domain_Pulse;
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      panel1 = new System.Windows.Forms.Panel();
      _buttonOk = new System.Windows.Forms.Button();
      _progressBar = new System.Windows.Forms.ProgressBar();
      _textBoxError = new System.Windows.Forms.TextBox();
      panel1.SuspendLayout();
      SuspendLayout();
      // 
      // panel1
      // 
      panel1.Controls.Add(_buttonOk);
      panel1.Controls.Add(_progressBar);
      panel1.Controls.Add(_textBoxError);
      panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      panel1.Location = new System.Drawing.Point(0, 0);
      panel1.Margin = new System.Windows.Forms.Padding(1);
      panel1.Name = "panel1";
      panel1.Size = new System.Drawing.Size(388, 112);
      panel1.TabIndex = 0;
      // 
      // _buttonOk
      // 
      _buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      _buttonOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      _buttonOk.Location = new System.Drawing.Point(301, 78);
      _buttonOk.Name = "_buttonOk";
      _buttonOk.Size = new System.Drawing.Size(75, 23);
      _buttonOk.TabIndex = 5;
      _buttonOk.Text = "Ok";
      _buttonOk.UseVisualStyleBackColor = true;
      _buttonOk.Visible = false;
      // 
      // _progressBar
      // 
      _progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      _progressBar.Location = new System.Drawing.Point(12, 46);
      _progressBar.Name = "_progressBar";
      _progressBar.Size = new System.Drawing.Size(364, 15);
      _progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      _progressBar.TabIndex = 4;
      // 
      // _textBoxError
      // 
      _textBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      _textBoxError.BorderStyle = System.Windows.Forms.BorderStyle.None;
      _textBoxError.Location = new System.Drawing.Point(12, 10);
      _textBoxError.Multiline = true;
      _textBoxError.Name = "_textBoxError";
      _textBoxError.ReadOnly = true;
      _textBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      _textBoxError.Size = new System.Drawing.Size(364, 62);
      _textBoxError.TabIndex = 6;
      _textBoxError.Visible = false;
      // 
      // WaitForm
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(388, 112);
      ControlBox = false;
      Controls.Add(panel1);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "WaitForm";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      Text = "Action";
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      ResumeLayout(false);
    }
    #endregion
  }
}
