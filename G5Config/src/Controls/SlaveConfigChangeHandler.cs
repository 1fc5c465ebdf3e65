/*
 * Declares a callback signature that carries the sender, an SfgFwm and a configuration string.
 */
using Unit.Dorsaro;

namespace G5Config.Controls
{
    public delegate void SlaveConfigChangeHandler(object sender, SfgFwm sfg, string config);
}
