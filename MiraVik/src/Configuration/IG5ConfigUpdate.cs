namespace MiraVik.Configuration {
	/// <summary>
	/// A mechanism to create a per-meter JSON configuration and to initialize that configuration when updating a meter.
	/// </summary>
	/// <remarks>
	/// Configurations are serialized using JSON.NET for human readable data files.
	/// </remarks>
	public interface IG5ConfigUpdate {
		/// <summary>
		/// Provides a serial number to retrieve a configuration for all applicable meter elements.
		/// </summary>
		/// <param name="token">A command token provided by the host application to correlate commands.</param>
		/// <param name="serialNumber">The desired meter serial number.</param>
		/// <returns>The JSON string that is ready to serialize to a file.</returns>
		string GetJsonConfigForSerialNumber(object token, string serialNumber);
		/// <summary>
		/// Counterpart of GetJsonConfigForSerialNumber for applying a configuration to the meter
		/// with that serial number; the token correlates the command for the host.
		/// </summary>
		object SetJsonConfigForSerialNumber(object token, string serialNumber);
	}//IG5ConfigUpdate.
}//Ns.
