/*
 * Wraps a WinForms ConvertEventArgs as an IConvertEventArgs, so Value reads and writes pass
 * straight through to the wrapped instance.
 */
using System;
using System.Windows.Forms;
using MiraVik.Configuration;

namespace G5Config.Configuration
{
    public class NotifyWinFormsConvertArgs : IConvertEventArgs
    {
        public NotifyWinFormsConvertArgs(ConvertEventArgs cargs)
        {
            Cargs = cargs;
        }

        public ConvertEventArgs Cargs { get; protected set; }   
        public object Value
        {
            get { return Cargs.Value; }
            set { Cargs.Value = value; }
        }
        public Type DesiredType { get { return Cargs.DesiredType; } }
    }
}
