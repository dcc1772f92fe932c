namespace Pharmacy.DataContract
{
    /// <summary>
    /// Marks a data contract whose content may be written to the logs.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = true)]
    public sealed class LoggableAttribute : System.Attribute
    {
    }
}
