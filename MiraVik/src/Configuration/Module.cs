/*
 * Holds identity and revision data for one hardware module, plus four roCoil flags, I0 to I3, each
 * stored through SetPropertyField. Callers such as AnElement find a module by ID and then read or
 * set a flag by circuit, with each group of three circuits mapped to one flag. ModuleType works
 * out the part enum from Part on every read.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using MiraVik.Extensions;

namespace MiraVik.Configuration
{
    public class Module : NotifyBase
    {
        /// <summary>
        /// Copies every stored value, including the four flags; ModuleType needs no copy because it
        /// is computed from Part.
        /// </summary>
        public Module Copy()
        {
            return new Module
            {
                ID = ID,
                Part = string.Copy(Part ?? string.Empty),
                Serial = string.Copy(Serial ?? string.Empty),
                HWRev = string.Copy(HWRev ?? string.Empty),
                FWRev = string.Copy(FWRev ?? string.Empty),
                FWBuild = string.Copy(FWBuild ?? string.Empty),
                Date = string.Copy(Date ?? string.Empty),
                I0 = I0,
                I1 = I1,
                I2 = I2,
                I3 = I3
            };
        }

        /// <summary>
        /// Divides by 2 for parts listed in PartsData.Electricity2p6ModulePartNumbers and by 3
        /// otherwise, so circuit 5 gives chip 2 or chip 1.
        /// </summary>
        public int GetChipForCircuit(int circuit) =>
            circuit / (PartsData.Electricity2p6ModulePartNumbers.Contains(Part) ? 2 : 3);

        /// <summary>
        /// Circuits 0-2 read I0, 3-5 read I1, 6-8 read I2 and 9-11 read I3, and a null circuit
        /// counts as 0. Only a stored 1 reads as enabled.
        /// </summary>
        public bool GetRoCoilEnabledForCircuit(int? circuit)
        {
            switch ((circuit ?? 0) / 3)
            {
                case 0:
                    return I0 == 1;
                case 1:
                    return I1 == 1;
                case 2:
                    return I2 == 1;
                case 3:
                    return I3 == 1;
                default:
                    // Reached for circuit 12 and above, and for -3 and below, because integer
                    // division truncates toward zero (-1 / 3 is 0).
                    throw new ArgumentOutOfRangeException(nameof(circuit));
            }
        }

        /// <summary>
        /// Writes 1 or 0 to the same flag the getter reads, so a set followed by a get for any
        /// circuit in that group of three agrees.
        /// </summary>
        public void SetRoCoilEnabledForCircuit(int? circuit, bool enabled)
        {
            // Just use the chip number (circuit/3) to figure out which Ix member to use.
            switch ((circuit ?? 0) / 3)
            {
                case 0:
                    I0 = enabled ? 1 : 0;
                    break;
                case 1:
                    I1 = enabled ? 1 : 0;
                    break;
                case 2:
                    I2 = enabled ? 1 : 0;
                    break;
                case 3:
                    I3 = enabled ? 1 : 0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(circuit));
            }
        }

        #region Attributes

        public int? ID
        {
            get { return _id ?? 0; }
            set { SetPropertyField(ref _id, value ?? 0); }
        }

        public string Part
        {
            get { return _part ?? string.Empty; }
            set { SetPropertyField(ref _part, value ?? string.Empty); }
        }

        public string Serial
        {
            get { return _serial ?? string.Empty; }
            set { SetPropertyField(ref _serial, value ?? string.Empty); }
        }

        public string HWRev
        {
            get { return _hwRev ?? string.Empty; }
            set { SetPropertyField(ref _hwRev, value ?? string.Empty); }
        }

        public string FWRev
        {
            get { return _fwRev ?? string.Empty; }
            set { SetPropertyField(ref _fwRev, value ?? string.Empty); }
        }

        public string FWBuild
        {
            get { return _fwBuild ?? string.Empty; }
            set { SetPropertyField(ref _fwBuild, value ?? string.Empty); }
        }

        /// <summary>
        /// The flag fields start at 0 and a null write stores 0, so each flag reads either 0 or the
        /// last integer set.
        /// </summary>
        public int? I0
        {
            get { return _I0 ?? 0; }
            set { SetPropertyField(ref _I0, value ?? 0); }
        }

        public int? I1
        {
            get { return _I1 ?? 0; }
            set { SetPropertyField(ref _I1, value ?? 0); }
        }

        public int? I2
        {
            get { return _I2 ?? 0; }
            set { SetPropertyField(ref _I2, value ?? 0); }
        }

        public int? I3
        {
            get { return _I3 ?? 0; }
            set { SetPropertyField(ref _I3, value ?? 0); }
        }

        public string Date
        {
            get { return _date ?? string.Empty; }
            set { SetPropertyField(ref _date, value ?? string.Empty); }
        }

        public PartNumberType ModuleType
        {
            get
            {
                // Compares the SubstringUpTo(0, 10) result of Part with each PartsData.G5 part
                // number; when nothing matches, the result is PartNumberType.Empty.
                return PartsData.G5.FirstOrDefault(pi => Part?.SubstringUpTo(0, 10) == pi.PartNumber)?.PartEnum
                       ?? PartNumberType.Empty;
            }
        }

        #endregion Attributes

        private int? _id;
        private string _part;
        private string _serial;
        private string _hwRev;
        private string _fwRev;
        private string _fwBuild;
        private int? _I0 = 0;
        private int? _I1 = 0;
        private int? _I2 = 0;
        private int? _I3 = 0;

        private string _date;
    }
}
