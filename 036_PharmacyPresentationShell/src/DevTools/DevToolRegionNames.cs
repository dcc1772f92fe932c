namespace Pharmacy.Presentation.Shell.DevTools
{
    /// <summary>
    /// The regions of the development tools window.
    /// </summary>
    public static class DevToolRegionNames
    {
        public const string PaletteChangeRegion = "PaletteChangeRegion";
        public const string FontsRegion = "FontsRegion";
    }
}
