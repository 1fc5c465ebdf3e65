/*
 * Declares a callback that receives a meter and a flag for whether its integrator is enabled.
 */
namespace MiraVik.Configuration {
	public delegate void RoCoilIntegratorStateChangedHandler(Meter meter, bool enabled);
}//Ns.
