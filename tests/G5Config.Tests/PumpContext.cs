using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace G5Config.Tests
{
    /// <summary>
    /// Stands for the program's message loop in tests: continuations of the form's async handlers are queued here and
    /// run, with the form's own messages, by the test thread's Pump.
    /// </summary>
    internal sealed class PumpContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<Action> _work = new ConcurrentQueue<Action>();

        public override void Post(SendOrPostCallback d, object state) => _work.Enqueue(() => d(state));

        public static PumpContext Install()
        {
            var context = new PumpContext();
            SetSynchronizationContext(context);
            return context;
        }

        /// <summary>Runs queued work and window messages until done() or the time is up.</summary>
        public static void Pump(Func<bool> done, int seconds = 30)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                while ((Current as PumpContext)?._work.TryDequeue(out var work) == true)
                    work();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
