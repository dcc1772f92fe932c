namespace Pharmacy.Presentation.Tests
{
    /// <summary>
    /// The tests that set the process-wide service locator run one after the other.
    /// </summary>
    public static class ServiceLocatorCollection
    {
        public const string Name = "ServiceLocator";
    }
}
