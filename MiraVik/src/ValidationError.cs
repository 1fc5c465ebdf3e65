namespace MiraVik
{
    /// <summary>
    /// One problem found by UnitConfig.ValidateConfig or ValidateCircuits.
    /// </summary>
    public class ValidationError
    {
        public string Message { get; set; }
    }
}
