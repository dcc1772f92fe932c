namespace AssystNotesChecker.My.Resources
{
    /// <summary>
    /// The project's resources (My/Resources.resx), as the VB <c>My.Resources</c> module reads them.
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager("AssystNotesChecker.My.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// The downloader program that /INSTALL writes beside the exe and runs.
        /// </summary>
        internal static byte[] AN_Downloader
        {
            get
            {
                return (byte[])_resourceManager.GetObject("AN_Downloader");
            }
        }
    }
}
