/*
 * Declares a callback signature that carries the sender and the changed RTU string.
 */
namespace G5Config.Controls
{
    public delegate void SlaveRtuStringChangeHandler(object sender, string rtuString);
}
