namespace MiraVik.Configuration {
	/// <summary>
	/// The types of parts you'll find in G5 meters.
	/// </summary>
	public enum PartNumberType {
		/// <summary>
		/// A parsing error, out-of-range number entered, etc.
		/// </summary>
		Invalid = -1,
		/// <summary>
		/// No Cards Present.
		/// </summary>
		Empty = 0,
		/// <summary>
		/// Values from 01 through 05 are fixed explicitly, so reordering these members does not
		/// change their stored numbers.
		/// </summary>
		CommsProcessorModule = 01,
		PowerEntryModuleNaVr1 = 02,
		PowerEntryModuleNaVr2 = 03,
		Motherboard = 04,
		PulseCounterModule = 05,
		MeasurementModule80MampVr2 = 06,
		/// <summary>
		/// Members without an initializer count up from the previous one, so this is 7 and the list
		/// runs to 19; inserting a member here shifts every later value.
		/// </summary>
		MeasurementModule80MampVr1,
		Measurement2p6Module80MampVr2,
		Measurement2p6Module100MampVr2,
		MeasurementModule100MampVr2,
		MeasurementModule100MampVr1,
		MeasurementModule333MvVr1,
		MeasurementModule333MvVr2,
		MeasurementModule80MampVr2Mitel,
		MeasurementModule80MampVr1Mitel,
		MeasurementModule100MampVr2Mitel,
		MeasurementModule100MampVr1Mitel,
		MeasurementModule333MvVr1Mitel,
		MeasurementModule333MvVr2Mitel,
		/// <summary>
		/// Pinned at 20 so the display and comms values that follow stay at 20 to 23 whatever
		/// happens to the measurement list.
		/// </summary>
		DisplayModule = 20,
		CommsModuleRtuAndDisplay,
		CommsModuleRtu,
		CommsModuleV90Modem
	}//PartNumberType.
}//Ns.
