using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace G5Config.Utility
{
    /// <summary>
    /// Flashes a control's background red a few times to flag invalid input, then restores its colour.
    /// </summary>
    public class BlinkControl
    {
        private const int Toggles = 6;
        private const int IntervalMs = 150;

        /// <summary>
        /// Colour of each control as it was before its first blink started, so overlapping blinks restore the right one.
        /// </summary>
        private readonly Dictionary<Control, Color> _originalColors = new Dictionary<Control, Color>();

        public void BlinkRed(Control ctrl)
        {
            BlinkRed(ctrl, null);
        }

        /// <summary>
        /// Blinks ctrl red; whenDone runs after the original colour is back.
        /// </summary>
        public void BlinkRed(Control ctrl, Action whenDone)
        {
            if (!_originalColors.ContainsKey(ctrl))
                _originalColors[ctrl] = ctrl.BackColor;
            var original = _originalColors[ctrl];
            var count = 0;
            var timer = new Timer { Interval = IntervalMs };
            timer.Tick += (sender, args) =>
            {
                if (++count < Toggles)
                {
                    ctrl.BackColor = count % 2 == 0 ? Color.Red : original;
                    return;
                }
                timer.Dispose();
                ctrl.BackColor = original;
                _originalColors.Remove(ctrl);
                whenDone?.Invoke();
            };
            ctrl.BackColor = Color.Red;
            timer.Start();
        }
    }
}
