/*
 * Shows one error or success message at a time, using a coloured label and an icon. Each message
 * that is shown restarts a 6000 ms timer. Messages set while the timer is running are queued, with
 * queued errors always taking priority over queued success messages. Each tick shows the next
 * queued message; when both queues are empty, the tick stops the timer and hides the bar unless
 * Sticky is set. Clicking the bar stops the timer, raises UserClickedBar and hides it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using G5Config.Properties;

namespace G5Config.Controls
{
	public partial class StatusBarMesssageAndIconCtrl : UserControl
	{
		/// <summary>
		/// Made on the first message; whether it is enabled is what decides if a new message is
		/// queued or shown at once.
		/// </summary>
		private Timer                  _hideTimer;
		private readonly Queue<string> _queuedErrorMessages = new();
		private readonly Queue<string> _queuedOkMessages    = new();

		public StatusBarMesssageAndIconCtrl()
		{
			InitializeComponent();
		}

		public event EventHandler UserClickedBar;

		public string ErrorMessage
		{
			set
			{
				if (_hideTimer != null && _hideTimer.Enabled)
				{
					_queuedErrorMessages.Enqueue(value);
					return;
				}

				DisplayError(value);
			}
		}

		private void DisplayError(string message)
		{
			IconBox.Image         = Resources.Error_48x48;
			IconBox.BackColor     = Color.DarkRed;
			AppStatusLabel.BackColor = Color.DarkRed;
			AppStatusLabel.ForeColor = Color.White;
			AppStatusLabel.Text      = message;
			Visible               = true;

			StartHideTimer();
		}

		/// <summary>
		/// Switching Enabled off and then on restarts the interval, so each message gets the full
		/// 6000 ms.
		/// </summary>
		private void StartHideTimer()
		{
			if (_hideTimer == null)
			{
				_hideTimer = new Timer { Interval = 6000 };
				_hideTimer.Tick += (sender, args) =>
				                   {
					                   if (_queuedErrorMessages.Any())
					                   {
						                   DisplayError(_queuedErrorMessages.Dequeue());
						                   _hideTimer.Enabled = false;
						                   _hideTimer.Enabled = true;
						                   return;
					                   }

					                   if (_queuedOkMessages.Any())
					                   {
						                   DisplayOk(_queuedOkMessages.Dequeue());
						                   _hideTimer.Enabled = false;
						                   _hideTimer.Enabled = true;
						                   return;
					                   }

					                   _hideTimer.Enabled = false;
					                   if (!Sticky)
						                   Visible = false;
				                   };
			}

			_hideTimer.Enabled = false;
			_hideTimer.Enabled = true;
		}

		public bool Sticky { get; set; }

		public string OkMessage
		{
			set
			{
				if (_hideTimer != null && _hideTimer.Enabled)
				{
					_queuedOkMessages.Enqueue(value);
					return;
				}

				DisplayOk(value);
			}
		}

		private void DisplayOk(string message)
		{
			IconBox.Image         = Resources.OK_48x48;
			IconBox.BackColor     = Color.LawnGreen;
			AppStatusLabel.BackColor = Color.LawnGreen;
			AppStatusLabel.ForeColor = Color.DarkBlue;
			AppStatusLabel.Text      = message;
			Visible               = true;
			StartHideTimer();
		}

		public bool Hidden
		{
			get => !Visible;
			set => Visible = !value;
		}

		public string Message
		{
			get => AppStatusLabel.Text;
			set => AppStatusLabel.Text = value;
		}

		private void StatusBarMesssageAndIconCtrl_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Queued messages are kept; they appear on later ticks once a new message restarts the
		/// timer.
		/// </summary>
		private void AppStatusLabel_Click(object sender, EventArgs e)
		{
			if (_hideTimer != null)
				_hideTimer.Enabled = false;

			UserClickedBar?.Invoke(this, null);

			Visible = false;
		}
	}
}
