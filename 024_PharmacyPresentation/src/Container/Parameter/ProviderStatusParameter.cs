namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Parameters for Presenting Providers Status
    /// </summary>
    public static class ProviderStatusParameter
    {
        /// <summary>
        /// Raised when the ProviderStatusNotifiedProvider is invoked
        /// </summary>
        public const string ProviderStatusNotified = "ProviderStatusNotified";
    }
}
