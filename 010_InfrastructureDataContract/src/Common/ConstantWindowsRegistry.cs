/*
 * Holds registry paths as verbatim strings, so each backslash stays a single key separator. The
 * second path is a subkey of the first, and the third constant is a bare value name with no path.
 */
namespace Infrastructure.DataContract.Common
{
    public static class ConstantWindowsRegistry
    {
        public const string CyvivexRegistryPath = @"SOFTWARE\Syrafen Health Solutions\Cyvivex";
        public const string FirstStartupDateRegistryPath = @"SOFTWARE\Syrafen Health Solutions\Cyvivex\FirstStartupDate";
        public const string EoBrowserLastCleanUpCacheFoldersRegistryName = @"EoBrowserLastCleanUpCacheFolders";
    }
}
