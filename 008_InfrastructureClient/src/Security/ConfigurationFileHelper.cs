/*
 * Gives the path of the process's entry assembly as the configuration file location.
 */
using System.Reflection;

namespace Infrastructure.Client.Security
{
    public class ConfigurationFileHelper : IConfigurationFileHelper
    {
        public string File
        {
            get { return Assembly.GetEntryAssembly().Location; }
        }
    }
}
