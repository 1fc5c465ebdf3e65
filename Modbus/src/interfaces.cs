namespace Modbus
{
    public delegate void ModbusRegistersUpdatedHandler(object sender);

    /// <summary>
    /// Only the first member has a fixed value, and the rest count up by one, e.g. Watt is 5.
    /// Inserting or reordering members renumbers all later ones.
    /// </summary>
    public enum RegisterType
    {
        WattHourDelivered = 0,
        VARHourDelivered,
        WattHourReceived,
        VARHourReceived,
        VAHour,
        Watt,
        VAR,
        VA,
        PF,
        Current,
        Voltage,
        CurrentByPhase,
        VoltageByPhase,
        WattsByPhase,
        VARByPhase,
        VAByPhase,
        CurrentByElement,
        VoltageByElement,
        WattsByElement,
        VARByElement,
        VAByElement,
        Pulse,
        Model,
        PeakDemand,
        PresentDemand,
        PeakVaDemand,
        PresentVaDemand,
        PeakTimeStamp,
        PhaseAngleByPhase,
        PhaseAngleByElement,
        PFByPhase,
        PFByElement,
        VAHourDelivered,
        VAHourReceived,
        Frequency,
		WattHourByElementDelivered,
		WattHourByElementReceived,

		// The groups the Modbus tabs show (ModbusCtrl: meter points, elements, phases). Each takes the value of
		// the register type the views key that reading by, so the tabs show those lists; types no view reads yet
		// get values of their own from 100. The G5 views keep phases A, B and C under one key, so the three
		// phase members share it. Every member here has an explicit value, so none renumbers the list above.
		ScaledInstWatts = Watt,
		ScaledCumWatts = WattHourDelivered,
		WattsSrc = WattHourReceived,
		ScaledInstVars = VAR,
		ScaledCumVars = VARHourDelivered,
		VarsSrc = VARHourReceived,
		ScaledInstVa = VA,
		ScaledCumVa = VAHour,
		VaSrc = VAHourReceived,
		DisplacementPowerFactor = PF,
		DisplacementPowerFactorSrc = 100,
		RealTimeWatts = WattsByElement,
		RealTimeVars = VARByElement,
		RealTimeVa = VAByElement,
		RealTimeWh = WattHourByElementDelivered,
		RealTimeVarh = 101,
		RealTimeVah = 102,
		VoltsPhaseAN = VoltageByPhase,
		VoltsPhaseBN = VoltageByPhase,
		VoltsPhaseCN = VoltageByPhase,
		AmpsPhaseA = CurrentByPhase,
		AmpsPhaseB = CurrentByPhase,
		AmpsPhaseC = CurrentByPhase,
		VoltsPhaseAPhaseB = 103,
		VoltsPhaseBPhaseC = 104,
		VoltsPhaseCPhaseA = 105,
		AmpsPhaseN = 106,
    }

	/// <summary>
	/// No member is 0, so Eval without an explicit errValue yields (ModbusConfigMode)0 on failure.
	/// Pass Undefined to get a defined fallback.
	/// </summary>
	public enum ModbusConfigMode
	{
		Undefined = -1,
		TwoMeters = 2,
		ThreeMeters = 3,
		FourMeters = 4,
		SixMeters = 6,
		EightMeters = 8,
		NineMeters = 9,
		TwelveMeters = 12,
		EighteenMeters = 18,
		TwentyMeters = 20,
		TwentyFourMeters = 24,
		Flex = 0x1388,
		FlexExpanded = 0x1392,
		Quad = 0x13EC
	}

	public enum RegisterReadBehaviour
	{
		ReadByContiguousRegisters = 0
		, BlueJayStupidDataByteOrderBug
	}

	/// <summary>
	/// UNKNOWN is 0, so it is also default(QuadConfig).
	/// </summary>
	public enum QuadConfig
	{
		UNKNOWN
		, C3P4W
		, C3P3W2CT
		, C3P3W3CT
		, C2P3W2CT
	}

	public delegate string RegisterValueHandler(object registerValue);
	public delegate string RegisterValueHandler<T>(T value);
}
