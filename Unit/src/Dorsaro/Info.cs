using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Unit.Dorsaro
{
    /// <summary>	Enum for Dorsaro Hardware and Firmware IDs (SFGs). </summary>
    public enum SfgFwm
    {
        Invalid = 0,
        PH3350 = 1,
        PH6220 = 2,
        PH6212_V120 = 3,
        PH6212_V230 = 4,
        PH6312_V120 = 5,
        PH6312_V230 = 6,
        PH6320 = 7,
        PH6412_V120 = 8,
        PH6412_V230 = 9,
        PH6420 = 10,
        PH6203_V120 = 11,
        PH6203_V230 = 12,
        PH6303_V120 = 13,
        PH6303_V230 = 14,
        PH6403_V120 = 15,
        PH6403_V230 = 16,

        /// <summary>
        /// Value 17 is not defined, so parsing "17" with Enum.Parse still yields an unnamed SfgFwm
        /// value.
        /// </summary>
        PH4124_V120 = 18,
        PH4106_V120 = 19,
        PH4112_V120 = 20,
        PH4118_V120 = 21,
        PH4312_V120 = 22,
        PH4318_V120 = 23,
        PH4212_V120 = 24,
        PH4218_V120 = 25,
        PH4412_V120 = 26,
        PH4418_V120 = 27,

        // OEM/modified units
        G5                  = 7000,
        QuadMiniQloset      = 7200,

        /// <summary>
        /// The two G5 models Modbus can read are the members above under their model names: G57xxA is the G5
        /// gateway and G57200 the RTU sub-meter with 16 meters and 48 elements (the miniQloset), so choosing either
        /// slave type in the RTU selector reaches the matching case of ModbusCtrl.StartModbus.
        /// </summary>
        G57xxA              = G5,
        G57200              = QuadMiniQloset,

        /// <summary>
        /// G5 variants Modbus does not read yet: numbered from 7001 in model order, between G5 and
        /// QuadMiniQloset, so each has a value of its own.
        /// </summary>
        G5300S              = 7001,
        G5300SB             = 7002,
        G5300SBL            = 7003,
        G5300SBNL           = 7004,
        G5300S2             = 7005,
        G5300SB2            = 7006,
        G5300SB2NL          = 7007,
        G5300SB2L           = 7008,
        G5300Q              = 7009,
        G5300QB             = 7010,
        G5300QBNL           = 7011,
        G5300QBL            = 7012,
        G5300C              = 7013,
        G5300newC           = 7014,
        G5200               = 7015,
        G5200B              = 7016,
        G5200BNL            = 7017,
        G5200BL             = 7018,
        G5100               = 7019,
        G5100B              = 7020,
        G5100BNL            = 7021,
        G5100BL             = 7022,
        G5100qC             = 7023,
        G5100qCB            = 7024,
        G5100qCBNL          = 7025,
        G5100qCBL           = 7026,
        G5100qNL            = 7027,
        G57100QL            = 7028,
        G57100QLB           = 7029,
        G57100QLBNL         = 7030,
        G57100QLBL          = 7031,
        G57100QLNL          = 7032,
    }

    /// <summary>	Dorsaro Hardware and Firmware ID (SFG) data. </summary>
    public class Info
    {
        /// <summary>
        /// Not anchored, so a match can sit inside a longer string. Group 1 is one of three fixed
        /// 6-digit prefixes and group 2 the remaining 6 hex digits, in either case.
        /// </summary>
        public static readonly Regex ValidMacRx = new Regex("(0021B6|0090C2|00C033)([0-9a-f]{6})", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// The greedy first group keeps every hyphen except the last phase block. Example:
        /// "AB-CD-3P-08" gives group 1 "AB-CD", group 2 "3P-08", group 3 "3P", group 4 "08".
        /// </summary>
        public static readonly Regex ModelNameRx = new Regex(@"(.+)-(([1-3]P)-?(\d{2}))", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Anchored at the end and the hyphen is optional, so "3P-08" and "1P50" both match, with
        /// group 1 "08" and "50".
        /// </summary>
        public static readonly Regex ConfigRx = new Regex(@"[1-3]P-?(\d\d)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Either alternative may end with an optional phase block. Example: "XYZ-240V-3P-08"
        /// matches the second alternative.
        /// </summary>
        public static readonly Regex Two40VoltModelRx = new Regex(@"(?:EM?\w+26(?:-?[1-3]P-?\d{2})?$)|(?:.*240V(?:-?[1-3]P-?\d{2})?$)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// These family lists are membership sets, not name patterns, and they overlap. PH6203
        /// models sit in both PH6X03Family and PH333VCTFamily, PH4106 is in the 6X03 set and PH4124
        /// in the 6X12 set.
        /// </summary>
        public static readonly SfgFwm[] PH6X03Family = new[]
        {
            SfgFwm.PH6203_V120,
            SfgFwm.PH6203_V230,
            SfgFwm.PH6303_V120,
            SfgFwm.PH6303_V230,
            SfgFwm.PH6403_V120,
            SfgFwm.PH6403_V230,
            SfgFwm.PH4106_V120,
        };

        public static readonly SfgFwm[] PH333VCTFamily = new[]
        {
            SfgFwm.PH4212_V120,
            SfgFwm.PH4218_V120,
            SfgFwm.PH6203_V120,
            SfgFwm.PH6203_V230,
            SfgFwm.PH6212_V120,
            SfgFwm.PH6212_V230,
        };

        public static readonly SfgFwm[] PH6X20Family = new[]
        {
            SfgFwm.PH6320,
            SfgFwm.PH6220,
            SfgFwm.PH6420,
        };

        public static readonly IList<SfgFwm> PH6X12Family = new SfgFwm[]
        {
            SfgFwm.PH6212_V120,
            SfgFwm.PH6212_V230,
            SfgFwm.PH6312_V120,
            SfgFwm.PH6312_V230,
            SfgFwm.PH6412_V120,
            SfgFwm.PH6412_V230,
            SfgFwm.PH4124_V120,
        };

        public static readonly IList<SfgFwm> PH4X12Family = new SfgFwm[]
        {
            SfgFwm.PH4112_V120,
            SfgFwm.PH4212_V120,
            SfgFwm.PH4312_V120,
            SfgFwm.PH4412_V120,
        };

        public static readonly IList<SfgFwm> PH4X18Family = new SfgFwm[]
        {
            SfgFwm.PH4118_V120,
            SfgFwm.PH4218_V120,
            SfgFwm.PH4318_V120,
            SfgFwm.PH4418_V120,
        };

        /// <summary>	Gets the voltage for from a model/SFG (120V or 230V). </summary>
        /// <param name="model">	The model. </param>
        /// <returns>	The voltage from model. </returns>
        public static int GetVoltageFromModel (SfgFwm model)
        {
            switch (model)
            {
                case SfgFwm.PH3350:
                    return 120;
                case SfgFwm.PH6220:
                    return 120;
                case SfgFwm.PH6212_V120:
                    return 120;
                case SfgFwm.PH6212_V230:
                    return 230;
                case SfgFwm.PH6312_V120:
                    return 120;
                case SfgFwm.PH6312_V230:
                    return 230;
                case SfgFwm.PH6320:
                    return 120;
                case SfgFwm.PH6412_V120:
                    return 120;
                case SfgFwm.PH6412_V230:
                    return 230;
                case SfgFwm.PH6420:
                    return 120;
                case SfgFwm.PH6203_V120:
                    return 120;
                case SfgFwm.PH6203_V230:
                    return 230;
                case SfgFwm.PH6303_V120:
                    return 120;
                case SfgFwm.PH6303_V230:
                    return 230;
                case SfgFwm.PH6403_V120:
                    return 120;
                case SfgFwm.PH6403_V230:
                    return 230;

                case SfgFwm.PH4124_V120:
                case SfgFwm.PH4106_V120:
                case SfgFwm.PH4312_V120:
                case SfgFwm.PH4318_V120:
                case SfgFwm.PH4212_V120:
                case SfgFwm.PH4218_V120:
                case SfgFwm.PH4412_V120:
                case SfgFwm.PH4418_V120:
                case SfgFwm.PH4112_V120:
                case SfgFwm.PH4118_V120:
                    return 120;

                case SfgFwm.Invalid:
                default:
                    // OEM members such as G5 and QuadMiniQloset have no voltage here and throw,
                    // like Invalid.
                    throw new ArgumentException("Invalid model type");
            }
        }

        /// <summary>
        /// Is the passed SFG a member of the PH6X family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is6XFamily (SfgFwm sfg)
        {
            // Covers the same four sets as Is6XFamilyOfMeter; the PH6X20 models and PH3350 are not
            // included.
            return Is6X03(sfg) || Is6X12(sfg) || Is4X12(sfg) || Is4X18(sfg);
        }

        /// <summary>
        /// Is the passed SFG a member of the PH6X12 family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is6X12(SfgFwm sfg)
        {
            return PH6X12Family.Contains(sfg);
        }

        /// <summary>
        /// Is the passed SFG a member of the PH4X12 family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is4X12(SfgFwm sfg)
        {
            return PH4X12Family.Contains(sfg);
        }

        /// <summary>
        /// Is the passed SFG a member of the PH4X18 family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is4X18(SfgFwm sfg)
        {
            return PH4X18Family.Contains(sfg);
        }

        /// <summary>
        /// Is the passed SFG a member of the PH6X03 family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is6X03(SfgFwm sfg)
        {
            return PH6X03Family.Contains(sfg);
        }

        /// <summary>
        /// Is the passed SFG a member of the PH6X20 family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is6X20(SfgFwm sfg)
        {
            return PH6X20Family.Contains(sfg);
        }

        /// <summary>
        /// Is the passed SFG a member of the PH3350 family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is3350(SfgFwm sfg)
        {
            return sfg == SfgFwm.PH3350;
        }

        /// <summary>
        /// Is the passed SFG a member of the 333mV/CT Unit(s) family.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   True if the passed SFG is valid, false if it is not. </returns>
        public static bool Is333mVctUnit(SfgFwm sfg)
        {
            return PH333VCTFamily.Contains(sfg);
        }

        /// <summary>
        /// Determines whether the SFG passed is a member of the 6x supported family of Units (i.e. 60A meters). 
        /// </summary>
        /// <param name="sfg">    The SFG indicator. </param>
        /// <returns>   True if 6x family member, false if not. </returns>
        public static bool Is6XFamilyOfMeter(SfgFwm sfg)
        {
            return PH4X12Family.Contains(sfg) || PH4X18Family.Contains(sfg) || PH6X03Family.Contains(sfg) || PH6X12Family.Contains(sfg);
        }

        public struct VoltageFrequency
        {
            public double Voltage { get; set; }
            public double Frequency { get; set; }
        }

        public static VoltageFrequency GetVoltageAndFrequencyFromModelAndName(SfgFwm model, string name)
        {
            VoltageFrequency voltageFrequency;

            // The name is checked before the model, so a 240 V name yields 240 V at 60 Hz even for
            // models GetVoltageFromModel would reject. A null name makes Regex.Match throw.
            if(Two40VoltModelRx.Match(name).Success)
            {
                voltageFrequency = new VoltageFrequency() {
                    Voltage = 240, Frequency = 60
                };
            }
            else
            {
                var v = GetVoltageFromModel(model);
                voltageFrequency = new VoltageFrequency() {
                    Voltage = v,
                    Frequency = Math.Abs(v - 120.0) < double.Epsilon ? 60 : 50
                };
            }

            return voltageFrequency;
        }

        /// <summary>
        /// Is the unit a 5amp rated unit?
        /// </summary>
        /// <param name="model">    The model. </param>
        /// <returns>   True if five amp, false if not. </returns>
        public static bool Is5AmpMeter(SfgFwm model)
        {
            // Decided by the member name alone, so only PH64xx members return true.
            return model.ToString().StartsWith("PH64");
        }

        /// <summary>
        /// Formats the SfgFwm... type to a printable model string.
        /// </summary>
        /// <param name="sfg">  The SFG. </param>
        /// <returns>   A string. </returns>
        public static string FormatSfgFwmToModelString(SfgFwm sfg)
        {
            // Drops the first two characters and every 'V', then appends one. Example: PH6212_V230
            // gives "6212-230V", and PH6220 gives "6220V".
            return sfg.ToString().Substring(2).Replace('_', '-').Replace("V", string.Empty) + "V";
        }

        /// <summary>
        /// The returned strings are in the form GetNumMeterProbesForConfig parses. Example: "3P-08"
        /// gives 8. OEM members and Invalid throw.
        /// </summary>
        public static string GetDefaultConfigForSfg(SfgFwm sfg)
        {
            switch (sfg)
            {
                case SfgFwm.PH6203_V120:
                case SfgFwm.PH6203_V230:
                case SfgFwm.PH6303_V120:
                case SfgFwm.PH6303_V230:
                case SfgFwm.PH6403_V120:
                case SfgFwm.PH6403_V230:

                case SfgFwm.PH4106_V120:
                    return "3P-02";

                case SfgFwm.PH4112_V120:
                case SfgFwm.PH4312_V120:
                case SfgFwm.PH4212_V120:
                case SfgFwm.PH4412_V120:
                    return "3P-04";

                case SfgFwm.PH4118_V120:
                case SfgFwm.PH4318_V120:
                case SfgFwm.PH4218_V120:
                case SfgFwm.PH4418_V120:
                    return "3P-06";

                case SfgFwm.PH6212_V120:
                case SfgFwm.PH6212_V230:
                case SfgFwm.PH6312_V120:
                case SfgFwm.PH6312_V230:
                case SfgFwm.PH6412_V120:
                case SfgFwm.PH6412_V230:
                case SfgFwm.PH4124_V120:
                    return "3P-08";

                case SfgFwm.PH3350:
                    return "1P-50";

                case SfgFwm.PH6320:
                    return "3P-10";

                case SfgFwm.PH6220:
                    return "3P-10";

                case SfgFwm.PH6420:
                    return "3P-10";

                case SfgFwm.Invalid:
                default:
                    throw new ArgumentOutOfRangeException(nameof(sfg), sfg, null);
            }
        }
        public static int GetNumMeterProbesForConfig(string config)
        {
            var match = ConfigRx.Match(config);

            if(match.Success)
            {
                // Leading zeros parse normally, so "02" gives 2.
                return int.Parse(match.Groups[1].Value);
            }
            else
            {
                throw new ArgumentException("The specified config string does not conform to the expected form.");
            }
        }
        /// <summary>
        /// OEM members and Invalid throw ArgumentOutOfRangeException, as in GetDefaultConfigForSfg.
        /// </summary>
        public static int GetNumberOfMetersForSfg(SfgFwm sfg)
        {
            switch (sfg)
            {
                case SfgFwm.PH6203_V120:
                case SfgFwm.PH6203_V230:
                case SfgFwm.PH6303_V120:
                case SfgFwm.PH6303_V230:
                case SfgFwm.PH6403_V120:
                case SfgFwm.PH6403_V230:

                case SfgFwm.PH4106_V120:
                    return 6;

                case SfgFwm.PH6212_V120:
                case SfgFwm.PH6212_V230:
                case SfgFwm.PH6312_V120:
                case SfgFwm.PH6312_V230:
                case SfgFwm.PH6412_V120:
                case SfgFwm.PH6412_V230:
                case SfgFwm.PH4124_V120:
                    return 24;

                case SfgFwm.PH6320:
                    return 20;

                case SfgFwm.PH3350:
                    return 50;

                case SfgFwm.PH6220:
                    return 20;

                case SfgFwm.PH6420:
                    return 20;

                case SfgFwm.PH4112_V120:
                case SfgFwm.PH4312_V120:
                case SfgFwm.PH4212_V120:
                case SfgFwm.PH4412_V120:
                    return 12;

                case SfgFwm.PH4118_V120:
                case SfgFwm.PH4318_V120:
                case SfgFwm.PH4218_V120:
                case SfgFwm.PH4418_V120:
                    return 18;

                case SfgFwm.Invalid:
                default:
                    throw new ArgumentOutOfRangeException(nameof(sfg), sfg, null);
            }
        }
    }
}
