using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Modbus.Utility
{
    /// <summary>
    /// A BindingList that may be changed from the polling thread: its change notifications are raised on the UI
    /// thread of Ctx (the control bound to it). Without Ctx, or on that thread, they are raised at once.
    /// </summary>
    public class ThreadedBindingList<T> : BindingList<T>
    {
        public Control Ctx { get; set; }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            Control ctx = Ctx;
            if (ctx != null && ctx.InvokeRequired)
            {
                // Posted, not sent, so a poll never waits for a busy UI thread.
                ctx.BeginInvoke((Action)(() => base.OnListChanged(e)));
                return;
            }
            base.OnListChanged(e);
        }
    }
}
