using System;
using System.Windows.Forms;

namespace G5Config.Utility
{
    /// <summary>
    /// Runs an action once, on the UI thread, after <see cref="Restart"/> has not been called for the interval.
    /// </summary>
    public class DebounceTimer
    {
        private readonly Timer _timer;

        public DebounceTimer(Action action, int intervalMs)
        {
            _timer = new Timer { Interval = intervalMs };
            _timer.Tick += (sender, args) =>
            {
                _timer.Stop();
                action();
            };
        }

        /// <summary>
        /// Starts the interval again; an earlier pending run is dropped.
        /// </summary>
        public void Restart()
        {
            _timer.Stop();
            _timer.Start();
        }
    }
}
