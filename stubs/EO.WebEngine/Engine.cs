// Stand-in for EO.WebEngine (EO.WebEngine): engine options and cache folders, written from the callers.
using System;
using System.IO;

namespace EO.WebEngine
{
    public enum CacheFolderCleanUpPolicy
    {
        RemainsUnusedOnly,
        All
    }

    /// <summary>
    /// The options of a browser engine.
    /// </summary>
    public class EngineOptions
    {
        public static EngineOptions Default { get; } = new EngineOptions();

        public int RemoteDebugPort { get; set; }

        public string UILanguage { get; set; }

        public string ExtraCommandLineArgs { get; set; }

        public string CachePath { get; set; }
    }

    /// <summary>
    /// The browser engine: here, only its cache folders.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Deletes the engine's cache folder (with RemainsUnusedOnly, only when it holds no locked file).
        /// </summary>
        public static void CleanUpCacheFolders(CacheFolderCleanUpPolicy policy)
        {
            var cachePath = EngineOptions.Default.CachePath;
            if (string.IsNullOrEmpty(cachePath) || !Directory.Exists(cachePath))
                return;

            try
            {
                Directory.Delete(cachePath, true);
            }
            catch (IOException) when (policy == CacheFolderCleanUpPolicy.RemainsUnusedOnly)
            {
                // A folder still in use is left as it is.
            }
        }
    }
}
