namespace MiraVik.Configuration {
	/// <summary>
	/// Makes an object part of a parent/child synchronization consisting of requiring a change manager instance.
	/// </summary>
	public interface INeedChangeManagerChangeNotification {
		/// <summary>
		/// A set of meter elements that are common to a single meter, and can be used to drive a UI control to represent them.
		/// </summary>
		MiraVik.Configuration.MetrologyChangeManager ChangeManager {
			get;
			// Settable so a parent can hand its change manager down to each child.
			set;
		}
	}//INeedChangeManagerChangeNotification.
}//Ns.
