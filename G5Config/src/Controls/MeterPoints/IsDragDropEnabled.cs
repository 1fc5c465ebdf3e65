/*
 * Declares a parameterless callback that returns whether drag and drop is enabled.
 */
namespace G5Config.Controls.MeterPoints
{
    public delegate bool IsDragDropEnabled();
}
