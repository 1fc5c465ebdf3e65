using System;

namespace MiraVik.Configuration {
	/// <summary>
	/// Allows event handlers to provide a custom converter for converting element property values to UI control representations.
	/// </summary>
	public interface IConvertEventArgs {
		/// <summary>
		/// The UI representation of the element property value.
		/// </summary>
		object Value {
			get;
			// Handlers set this to supply the converted value.
			set;
		}

		/// <summary>
		/// The most desired representation desired at the UI.
		/// </summary>
		Type DesiredType {
			// Read-only, so handlers can only aim for this type and cannot change it.
			get;
		}
	}//IConvertEventArgs.
}//Ns.
