/*
 * Declares a one-method contract for objects that refresh their UI on request.
 */
namespace MiraVik.Configuration {
	public interface IRefreshUiAsNeeded {
		void RefreshUiAsNeeded();
	}//IRefreshUiAsNeeded.
}//Ns.
