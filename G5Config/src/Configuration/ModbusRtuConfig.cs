/*
 * Parses and formats serial-line settings written as comma-separated text in the order baud rate,
 * data bits, stop bits, parity, and converts stop-bit and parity codes to and from the
 * System.IO.Ports enums. ParseRtuStringIntoParts splits and trims the text and checks baud rate
 * and data bits itself. It hands stop bits and parity to FromPythonStopBits and FromPythonParity,
 * and turns the ArgumentException they throw for unknown codes into a false result.
 * FromSerialParity and FromSerialStopBits go the other way, producing the text codes from the
 * enums.
 */
using System;
using System.IO.Ports;
using System.Linq;

namespace G5Config.Configuration
{
    public class ModbusRtuConfig
    {

        /// <summary>
        /// This function accepts an rtu.string from the RTU configuration.  If it can be parsed then it will have the
        /// configuration values returned.  If they cannot be parsed then the function will return null in the 
        /// serialParts output fields.
        /// </summary>
        /// <remarks>
        ///   Currently the function only supports, 8 data bits and up to 115,200 bps
        /// </remarks>
        public static bool ParseRtuStringIntoParts(string rtuString, out Tuple<int, int, StopBits, Parity> serialParts)
        {
                                             
            // Each field is trimmed, so "9600, 8, 1, N" yields the parts 9600, 8, 1 and N.
            string[] parts = rtuString.Split(',').Select(s => s.Trim()).ToArray();

            // At least four fields are needed, and fields after the fourth are ignored. Any field
            // that is exactly "0", as in "0,8,1,N", rejects the whole string before anything is
            // parsed.
            if (parts.Length < 4 || parts.Any(p => p == "0"))
            {
                serialParts = null;
                return false;
            }

            // The try block lets the converters below signal an unknown code by throwing, which is
            // reported as a false return.
            try
            {
                // BPS
                int bps;
                if (int.TryParse(parts[0], out bps))
                {
                    // Only these seven rates from 2400 to 115200 pass, so for example 1200 or
                    // 230400 returns false.
                    if (bps != 115200 && bps != 57600 && bps != 38400 && bps != 19200 &&
                        bps != 9600 && bps != 4800 && bps != 2400)
                    {
                        serialParts = null;
                        return false;
                    }
                }
                else
                {
                    serialParts = null;
                    return false;
                }

                // Data Bits
                int dataBits;
                if (int.TryParse(parts[1], out dataBits))
                {
                    // Any value other than 8, such as 7, returns false.
                    if (dataBits != 8)
                    {
                        serialParts = null;
                        return false;
                    }
                }
                else
                {
                    serialParts = null;
                    return false;
                }

                // Stop Bit
                var stopBits = FromPythonStopBits(parts[2]);
                                
                // Parity
                var parity = FromPythonParity(parts[3]);
                
                // ALL GOOD
                serialParts = Tuple.Create(bps, dataBits, stopBits, parity);
            }
            catch (Exception)
            {
                // For example "9600,8,1,X" makes FromPythonParity throw, so serialParts is null
                // and the result is false.
                serialParts = null;
                return false;
            }
            
            return true;
        }

        public static Parity FromPythonParity(string parity)
        {
            // Matching ignores case because of ToUpper, so "n" gives Parity.None. Mark and Space
            // have no code here and throw.
            switch (parity.ToUpper())
            {
                case "N":
                    return Parity.None;
                case "O":
                    return Parity.Odd;
                case "E":
                    return Parity.Even;
                default:
                    throw new ArgumentException("Unsupported parity value");
            }
        }

        public static string FromSerialParity(Parity parity)
        {
            // Mark, Space and undefined values fall to the default and throw.
            switch (parity)
            {
                case Parity.None:
                    return "N";
                case Parity.Odd:
                    return "O";
                case Parity.Even:
                    return "E";
                default:
                    throw new ArgumentOutOfRangeException(nameof(parity), parity, null);
            }
        }

        public static StopBits FromPythonStopBits(string stopBits)
        {
            // The match is exact and does no trimming, so only "1" and "2" are accepted. "1.5" or
            // "N" throws.
            switch (stopBits)
            {
                case "1":
                    return StopBits.One;
                case "2":
                    return StopBits.Two;
                default:
                    throw new ArgumentException("Unsupported stop bit value");
            }
        }

        public static string FromSerialStopBits(StopBits stop)
        {
            // The default case is reached only for values outside the four named StopBits members.
            switch (stop)
            {
                case StopBits.None:
                    return "N";
                case StopBits.One:
                    return "1";
                case StopBits.Two:
                    return "2";
                case StopBits.OnePointFive:
                    return "1.5";
                default:
                    throw new ArgumentException("Unsupported stop bit value");
            }
        }

    }
}
