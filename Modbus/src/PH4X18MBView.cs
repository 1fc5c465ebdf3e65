/*
 * Builds the register map for an 18-channel meter in the same way as the 12-channel view,
 * differing only in the meter counts accepted. Each constructor opens the base connection over TCP
 * or serial and then runs Init. Init fills RegisterInformation and wires the Model registers so
 * their int or float type follows a type-code register. GetModbusView returns the object itself.
 */
using Modbus.Utility;
using System;
using System.Linq;
using System.Net;
using System.IO.Ports;
namespace Modbus
{
    public class PH4X18MBView : PH6xFamily, IModbusView
    {
        public PH4X18MBView(IPAddress ip, ModbusConfigMode mode)
            : base(ip)
        {
            Init(mode);
        }

        public PH4X18MBView(int slaveId, string portName, int baudRate, int databits, Parity parity, StopBits stopBits, ModbusConfigMode mode)
            : base(slaveId, portName, baudRate, databits, parity, stopBits)
        {
            Init(mode);
        }

        protected sealed override void Init(ModbusConfigMode mode)
        {
            // Six, nine and eighteen meter modes map to matching register sets. Any other mode,
            // including ones accepted by the 12-channel view, throws ArgumentException.
            switch (mode)
            {
                case ModbusConfigMode.SixMeters:
                    RegisterInformation = Create6xFamilyRegisterSet(6, 3);
                    break;
                case ModbusConfigMode.NineMeters:
                    RegisterInformation = Create6xFamilyRegisterSet(9, 2);
                    break;
                case ModbusConfigMode.EighteenMeters:
                    RegisterInformation = Create6xFamilyRegisterSet(18, 1);
                    break;
                default:
                    throw new ArgumentException("The config mode is not supported for this meter type");
            }

            /// This is used to determine that a particular value is integer or float (Modbus register value for a particular register)

            var mbRegistersForMb1 = RegisterInformation
              .FirstOrDefault(info => info.Key == RegisterType.Model).Value;

            // only do something if there is a type register inserted
            if (mbRegistersForMb1 != null)
            {
                // The earlier lookup gives a null Value when no Model group exists. Without the
                // register at address 2702 there is no type code to read, so no handlers are
                // attached.
                var meterTypeRegister = mbRegistersForMb1
                    .FirstOrDefault(tr => tr.AddressSpace[0] == 2702);
                // only need to add type handling if type register was defined
                if (meterTypeRegister != null)
                {
                    // Registers whose first address is 2704 or above are the ones whose value type
                    // depends on the type code.
                    var typeAddressableRegisters = mbRegistersForMb1
                        .Where(mr => mr.AddressSpace[0] >= 2704);

                    foreach (var mbreg in typeAddressableRegisters)
                    {
                        // Because the type code register is captured rather than its value, the
                        // decision is made at each call. A Value found in MBREGFloatRecordType
                        // gives float, and anything else gives int.
                        mbreg.TypeHandler = () => MBREGFloatRecordType.Any(frc => meterTypeRegister.Value == frc) ? typeof(float) : typeof(int);
                    }
                }
            }
        }

        public ModbusView GetModbusView()
        {
            return this;
        }
    };
}
