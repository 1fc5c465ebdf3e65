/*
 * Declares what a Modbus register view offers: register lists grouped by RegisterType, starting
 * and stopping updates, connection state and reconnection, timing and vendor settings, and resets
 * of demand and dials.
 */
using System;
using System.Collections.Generic;
using Modbus.Utility;

namespace Modbus
{
	public interface IModbusView
    {
		/// <summary>
		/// A list of pairs keeps its order and allows a RegisterType to appear more than once.
		/// </summary>
		List<KeyValuePair<RegisterType, ThreadedBindingList<ModbusRegister>>> RegisterInformation { get; set; }

		void StartUpdates();
		void StopUpdates();

        String GetRegisterName(RegisterType register);
		Boolean Connected { get; }
		void Reconnect();
        event ModbusRegistersUpdatedHandler ModbusRegistersUpdated;
		Boolean Updating { get; }
		void SetTimingParameters(Dictionary<string, object> values);

		String GetF17SlaveString();

		Dictionary<String, Object> GetVendorSpecificProperties();
		void SetVendorSpecificProperties(Dictionary<String, Object> values);

		void ResetDemand();

		void ResetDials();
	}
}
