using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace G5Config.Tests
{
    /// <summary>
    /// Stands for the program's message loop in tests: continuations of the form's async handlers are queued here and
    /// run, with the form's own messages, by the test thread's Pump. Installed in the test's body, it keeps those
    /// handlers out of xunit's count of async void calls, which xunit would wait for after the body with no loop running.
    /// </summary>
    internal sealed class PumpContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<Action> _work = new ConcurrentQueue<Action>();
        private int _handlers;

        /// <summary>An async void handler started under the installed context is still running.</summary>
        public static bool Busy => Current is PumpContext context && (context._handlers > 0 || !context._work.IsEmpty);

        public override void Post(SendOrPostCallback d, object state) => _work.Enqueue(() => d(state));

        public override void OperationStarted() => Interlocked.Increment(ref _handlers);

        public override void OperationCompleted() => Interlocked.Decrement(ref _handlers);

        public static void Install()
        {
            // Else each control made from here on puts Windows Forms' own context in its place.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SetSynchronizationContext(new PumpContext());
        }

        /// <summary>Runs queued work and window messages until done() or the time is up.</summary>
        public static void Pump(Func<bool> done, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                RunQueued();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Runs the queued work, as a modal dialog's loop runs the program's posted messages.</summary>
        public static void RunQueued()
        {
            while ((Current as PumpContext)?._work.TryDequeue(out var work) == true)
                work();
        }
    }
}
