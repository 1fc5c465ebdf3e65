/*
 * Describes one register kind and supplies static formatters that turn a boxed register value into
 * a string with three decimals, or "0" at or near zero.
 */
using System;

namespace Modbus
{
    public class RegisterInfo
    {
        public RegisterType RegisterType { get; set; }
        public Type DataType { get; set; }
        public string Prefix { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public int Radix { get; set; }
        public int Padding { get; set; }
        public RegisterValueHandler ValueHandler { get; set; }
        public RegisterReadBehaviour ReadBehaviour { get; set; }

        /// <summary>
        /// Unboxing needs a boxed long exactly; a boxed int throws InvalidCastException. Any
        /// nonzero value is scaled by 0.001: 12345 gives "12.345". Uses the current culture.
        /// </summary>
        public static string LongTo000(object registerValue)
        {
            if (Math.Abs((long)registerValue) > .0009)
            {
                return String.Format("{0:0.000}", ((long)registerValue * .001));
            }
            return 0.ToString();
        }

        public static string IntTo000(object registerValue)
        {
            if (Math.Abs((int)registerValue) > .0009)
            {
                return String.Format("{0:0.000}", ((int)registerValue * .001));
            }
            return 0.ToString();
        }

        /// <summary>
        /// No scaling here; values within 0.0009 of zero give "0", NaN fails the &lt;= test and is
        /// formatted, and 1.5f gives "1.500".
        /// </summary>
        public static string FloatTo000(object registerValue)
        {
            if (!(Math.Abs((float)registerValue) <= .0009))
            {
                return String.Format("{0:0.000}", ((float)registerValue));
            }
            return 0.ToString();
        }

        public static string HalfTo000(object registerValue)
        {
            if (!(Math.Abs((float)(Modbus.Utility.Half)registerValue) <= .0009))
            {
                return String.Format("{0:0.000}", ((Modbus.Utility.Half)registerValue));
            }
            return 0.ToString();
        }

        /// <summary>
        /// Like LongTo000 for a boxed short: -250 gives "-0.250".
        /// </summary>
        public static string ShortTo000(object registerValue)
        {
            if (Math.Abs((short)registerValue) > .0009)
            {
                return String.Format("{0:0.000}", ((short)registerValue * .001));
            }
            return 0.ToString();
        }
    }
}
