/*
 * Guards serial-port use with a named count-1 semaphore: Lock blocks until it is free and Release
 * frees it, so each Lock needs one Release.
 */
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace Modbus
{
    public static class SerialPort
    {
        /// <summary>
        /// A named semaphore is shared by every process opening that name, so the lock can span
        /// processes.
        /// </summary>
        static Semaphore _Semaphore { get; set; } = new Semaphore(1, 1, "SerialPort");

        public static void Lock()
        {
            var trace = new StackTrace();

            _Semaphore.WaitOne();
        }

        public static void Release()
        {
            var trace = new StackTrace();

            _Semaphore.Release();
        }
    }
}
