/*
 * Pairs a Module with a count of points used, both as plain settable properties.
 */
namespace MiraVik.Configuration
{
    public class ModulePoints
    {
        public Module Module { get; set; }
        public int NumPointsUsed { get; set; }
    }
}
