/*
 * Declares delegate signatures for configuration change events, plus an obsolete interface raising
 * them with an integer property id.
 */
namespace MiraVik.Configuration {
	public delegate void OnConfigPropertyChangedHandler(object sender, int propertyId);
	/// <summary>
	/// Passes the changed element beside the standard property-change arguments.
	/// </summary>
	public delegate void ElementPropertyChangedHandler(object sender, AnElement el, System.ComponentModel.PropertyChangedEventArgs e);

	[System.Obsolete("Prefer to use .net PropertyChanged notifications.")]
	public interface IConfigPropertyChanged {
		event OnConfigPropertyChangedHandler OnConfigPropertyChanged;
	}//IConfigPropertyChanged.
}//Ns.
