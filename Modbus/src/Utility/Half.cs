using System;

namespace Modbus.Utility
{
    /// <summary>
    /// A 16-bit IEEE 754 float as one Modbus register holds it (net48 has no System.Half): 1 sign bit, 5 exponent
    /// bits, 10 mantissa bits. Read as a float for arithmetic; formats like the float it holds.
    /// </summary>
    public struct Half : IFormattable
    {
        public Half(ushort bits)
        {
            Bits = bits;
        }

        public ushort Bits { get; }

        public static explicit operator float(Half h)
        {
            int exponent = (h.Bits >> 10) & 0x1F;
            int mantissa = h.Bits & 0x3FF;
            // Exponent 0 holds the subnormals (no implied leading 1), 31 infinity and NaN.
            float magnitude = exponent == 0x1F ? (mantissa == 0 ? float.PositiveInfinity : float.NaN)
                : exponent == 0 ? mantissa * (float)Math.Pow(2, -24)
                : (0x400 + mantissa) * (float)Math.Pow(2, exponent - 25);
            return (h.Bits & 0x8000) == 0 ? magnitude : -magnitude;
        }

        public override string ToString() => ((float)this).ToString();

        public string ToString(string format, IFormatProvider formatProvider) => ((float)this).ToString(format, formatProvider);
    }
}
