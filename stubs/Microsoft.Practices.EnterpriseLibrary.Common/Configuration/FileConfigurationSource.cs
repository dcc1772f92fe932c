// Stand-in for Enterprise Library 5 Common (Microsoft.Practices.EnterpriseLibrary.Common.Configuration),
// written from the callers in this project: configuration sections read from a named file.
using System;
using System.Configuration;
using System.IO;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Reads configuration sections from a configuration file other than the application's own.
    /// </summary>
    public class FileConfigurationSource
    {
        private readonly System.Configuration.Configuration _configuration;

        /// <param name="configurationFilepath">The file; a relative path is taken from the application's folder.</param>
        public FileConfigurationSource(string configurationFilepath)
        {
            if (string.IsNullOrEmpty(configurationFilepath))
            {
                throw new ArgumentException("The configuration file path cannot be empty.", "configurationFilepath");
            }

            var fullPath = Path.IsPathRooted(configurationFilepath)
                ? configurationFilepath
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configurationFilepath);
            if (!File.Exists(fullPath))
            {
                throw new FileNotFoundException("The configuration file was not found.", fullPath);
            }

            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = fullPath };
            _configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
        }

        /// <summary>The section of that name in the file, or null when the file has none.</summary>
        public ConfigurationSection GetSection(string sectionName)
        {
            return _configuration.GetSection(sectionName);
        }
    }
}
