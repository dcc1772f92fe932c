namespace Pharmacy.FaxAgent.Tests
{
    /// <summary>
    /// The tests that set the process-wide container run one after the other.
    /// </summary>
    public static class GlobalContainerCollection
    {
        public const string Name = "GlobalContainer";
    }
}
