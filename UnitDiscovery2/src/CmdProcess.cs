using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics;
using System.Threading;

namespace UnitDiscovery2
{
    /// <summary>
    /// Access to command shell operations
    /// </summary>
    public class CmdProcess
    {
        /// <summary>
        /// Set a timeout handler
        /// </summary>
        public CmdProcess()
        {
            // Default of -1 means Wait() blocks until the process exits; new TimeSpan(0,0,0,0,-1)
            // equals Timeout.InfiniteTimeSpan, which WaitAll accepts as an indefinite wait.
            TimeoutInMilliSeconds = -1;
        }

        /// <summary>
        /// the command to run (file)
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// The arguments to pass to the command
        /// </summary>
        public string Arguments { get; set; }

        /// <summary>
        /// The timeout in milliseconds, -1 for indefinit wait
        /// </summary>
        public int TimeoutInMilliSeconds { get; set; }

        /// <summary>
        /// Returns true if the process timed out
        /// </summary>
        public bool TimedOut { get; protected set; }

        /// <summary>
        /// The process is we created
        /// </summary>
        public Process Proc { get; protected set; }

        /// <summary>
        /// Delegate for notification when process exits.
        /// </summary>
        /// <param name="sender">The object that caused the notification</param>
        public delegate void ProcessExitedHandler(object sender);
        /// <summary>
        /// Event that fires when process exits.
        /// </summary>
        public event ProcessExitedHandler ProcessExited;

        /// <summary>
        /// Fire this function and forget it.
        /// Access ProcessID for the running process.
        /// </summary>
        /// <param name="escalate">Run the command with elevation</param>
        /// <returns>True if the process started</returns>
        public bool Exec(bool escalate)
        {
            // Passing wait = false means the result only says whether a Process object came back;
            // if ProcessExited has a handler, a background thread still waits and raises it.
            return ExecAndWait(false, escalate);
        }

        /// <summary>
        /// Wait for the process to execute
        /// </summary>
        /// <param name="escalate">Run the command with elevation</param>
        /// <returns></returns>
        public bool ExecAndWait(bool escalate)
        {
            // Blocks the caller, and raises ProcessExited from this thread if a handler is
            // attached.
            return ExecAndWait(true, escalate);
        }

        /// <summary>
        /// returns error
        /// </summary>
        public string StdError { get; protected set; }
        /// <summary>
        /// Returns the answer.
        /// </summary>
        public string StdOutput { get; protected set; }

        /// <summary>
        /// Execute the process
        /// </summary>
        /// <param name="wait">true to wait for the process to complete</param>
        /// <param name="escalate"></param>
        /// <returns>true exit code was 0, or the process is still running if wait was false</returns>
        public bool ExecAndWait(bool wait, bool escalate)
        {
            // Any exception from Process.Start or the wait, such as a missing file, ends in a
            // false return rather than a throw.
            var started = false;
            var info = new ProcessStartInfo 
            { 
                FileName = Command, 
                Arguments = Arguments, 
                CreateNoWindow = true, 
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true
            };

            // Verb is only honoured by the shell, so elevation starts through it; the shell cannot
            // redirect the output, so StdError and StdOutput stay empty then.
            if (escalate)
            { // elevation needed
                info.Verb = "runas";
                info.UseShellExecute = true;
                info.RedirectStandardError = false;
                info.RedirectStandardOutput = false;
            }

            // Reset per run so a kill from an earlier run does not carry over to this one.
            Interrupted = false;

            try
            {
                Proc = Process.Start(info);

                // The four branches cover every combination of wait and ProcessExited, so the
                // final else branch is never reached.
                if (wait && ProcessExited == null)
                {
                    started = Wait();
                }
                else if (!wait && ProcessExited == null)
                {
                    // Process.Start can return null without throwing, so null here reports that no
                    // process was started.
                    started = Proc != null; // indicates command is running
                    // The thread drains the output and closes Proc once the process ends.
                    SignalWhenDoneButDontBlock();
                }
                else if (wait && ProcessExited != null)
                {
                    started = Wait();

                }
                else if (!wait && ProcessExited != null)
                {
                    // block on wait until complete, then signal
                    started = Proc != null; // indicates command is running
                    // Returns at once; the thread it starts calls Wait(), which closes Proc and
                    // then raises ProcessExited.
                    SignalWhenDoneButDontBlock();
                }
                else
                {
                    started = (Proc.HasExited && Proc.ExitCode == 0) || !Proc.HasExited; // success
                }
            }
            catch (Exception)
            {
                started = false;
            }

            return started;
        }

        /// <summary>
        /// Runs Wait() on a new foreground thread, so an unfinished process with an infinite
        /// timeout keeps the application alive until it exits.
        /// </summary>
        protected void SignalWhenDoneButDontBlock()
        {
            Thread t = new Thread(
                () =>
                {
                    Wait();
                });
            t.Start();
        }

        /// <summary>
        /// Waits on the current process for it to complete.
        /// Handles timeout issues
        /// </summary>
        /// <returns>True if the process succeeded</returns>
        protected bool Wait()
        {
            var result = false;
            var exited = false;

            if (Proc != null)
            {
                // ownsHandle is false, so closing the wait handle below leaves the process handle
                // open; Proc.Close() releases it.
                var h = new SafeWaitHandle(Proc.Handle, false);
                // The initial state of true is replaced when the process handle is assigned as the
                // SafeWaitHandle, so the event signals only when the process exits.
                var finished = new ManualResetEvent(true) { SafeWaitHandle = h };
                WaitHandle[] waitHandles = { finished };

                try
                {
                    // Both streams are read while waiting, so a child that fills a redirected pipe
                    // is not blocked before it exits.
                    var redirected = Proc.StartInfo.RedirectStandardOutput;
                    var error = redirected ? Proc.StandardError.ReadToEndAsync() : null;
                    var output = redirected ? Proc.StandardOutput.ReadToEndAsync() : null;

                    // True only if the process exited within TimeoutInMilliSeconds; one that did
                    // not is killed, so its streams end.
                    exited = WaitHandle.WaitAll(waitHandles, new TimeSpan(0, 0, 0, 0, TimeoutInMilliSeconds));
                    if (!exited)
                    {
                        Proc.Kill();
                    }

                    StdError = error?.Result;
                    StdOutput = output?.Result;
                    // Success is an exit within the time with exit code 0.
                    result = exited && Proc.ExitCode == 0;
                }
                finally
                {
                    // Set in finally so TimedOut is also updated when reading the output throws.
                    TimedOut = !exited;

                    finished.Close();

                    // process FREED, under the lock Interrupt takes, and let go of.
                    lock (_procLock)
                    {
                        Proc.Close();
                        Proc = null;
                    }
                }
            }
            
            // exited event notification
            if (ProcessExited != null)
                ProcessExited(this);

            // ProcessExited fires even when Proc is null, and then this returns false.
            return result;
        }

        /// <summary>
        /// Whether the process was terminated with an anormal signal
        /// e.g. Interrupted
        /// </summary>
        public bool Interrupted { get; protected set; }
        /// <summary>
        /// Interrupt the process
        /// </summary>
        public void Interrupt()
        {
            // Wait() closes Proc and sets it to null under the same lock, so this only applies
            // while a run is in progress.
            lock (_procLock)
            {
                if (Proc != null && Proc.HasExited == false)
                {
                    Proc.Kill();
                    // Waits so that Interrupted is set only after the process has actually ended.
                    Proc.WaitForExit();
                    Interrupted = true;
                }
            }
        }

        private readonly object _procLock = new object();
    }
}
