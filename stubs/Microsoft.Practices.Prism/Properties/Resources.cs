// Stand-in for Prism 4 (Microsoft.Practices.Prism.Properties): the library's own messages, written from the callers.
namespace Microsoft.Practices.Prism.Properties
{
    /// <summary>
    /// Messages of the library's exceptions.
    /// </summary>
    internal static class Resources
    {
        internal const string RegionNotFound = "The region manager does not contain the {0} region.";
        internal const string RegionNameExistsException = "Region with the given name is already registered: {0}";
        internal const string CyclicDependencyFound = "At least one cyclic dependency has been found in the module catalog. Cycles in the module dependencies must be avoided.";
        internal const string NoRegionAdapter = "No region adapter is registered for the type {0}.";
        internal const string NavigationFailed = "No view in region {0} matches the address {1}.";
    }
}
