/*
 * Builds a one-line description of the Windows version from the 32-bit view of the local machine
 * registry and caches it in a static field for the life of the process. The product name, current
 * build and UBR values are each read in their own try block and joined with spaces, so a missing
 * value only shortens the string. If the key is missing or no value can be read, the result is
 * "Unknown", and that result is cached as well.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace Infrastructure.Proxy.Logger
{
    public static class OperatingSystemProvider
    {
        #region Methods
        public static string GetOperatingSystemInformation()
        {
            // The cached value is never empty once set, so every call after the first returns here
            // without reading the registry.
            if (!string.IsNullOrEmpty(_operatingSystemInformation))
            {
                return _operatingSystemInformation;
            }

            var operatingSystems = new List<string>();
            string operatingSystemInformation = null;

            try
            {
                using (var registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                    .OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\"))
                {
                    try
                    {
                        var productName = registryKey.GetValue("ProductName");
                        if (productName != null)
                        {
                            operatingSystems.Add(productName.ToString());
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        var currentBuild = registryKey.GetValue("CurrentBuild");
                        if (currentBuild != null)
                        {
                            operatingSystems.Add(currentBuild.ToString());
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        var ubr = registryKey.GetValue("UBR");
                        if (ubr != null)
                        {
                            operatingSystems.Add(ubr.ToString());
                        }
                    }
                    catch
                    {
                    }
                }

                // Example: a product name of "Windows 10 Pro", build 19045 and UBR 3803 join to
                // "Windows 10 Pro 19045 3803".
                operatingSystemInformation = string.Join(" ", operatingSystems);
            }
            catch
            {
            }

            // An empty join result, which means no value could be read, becomes "Unknown".
            if (string.IsNullOrEmpty(operatingSystemInformation))
            {
                operatingSystemInformation = "Unknown";
            }

            // The result is cached even when it is "Unknown", so a failed first read is never
            // retried.
            _operatingSystemInformation = operatingSystemInformation;
            return operatingSystemInformation;
        }
        #endregion

        #region Properties
        private static string _operatingSystemInformation;
        #endregion
    }
}
