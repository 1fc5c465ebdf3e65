/*
 * Reparses the typed text into Value on every text change, using Var.Parse with decimal.TryParse
 * and 0 as its last argument, and restores the earlier value if parsing or the assignment throws.
 */
using G5Config.Utility;
using System;
using System.Windows.Forms;

namespace G5Config.Controls.Derived
{
    public class NumericUpDownEx : NumericUpDown
    {
        private BlinkControl _blinker;

        protected override void OnTextChanged( EventArgs e )
        {
            decimal lastValue = Value;

            try
            {
                decimal nv = Var.Parse( Text , ( string ss , out decimal outD ) =>
                {
                    return decimal.TryParse( ss , out outD );
                } , 0M );

                Value = nv;

                base.OnTextChanged( e );
            }
            catch 
            {
                // Reached when Value rejects nv, for example outside Minimum to Maximum;
                // TextChanged is then not raised to subscribers.
                Value = lastValue;
            }

        }
    }
}
