/*
 * Builds display strings for the application version from a file's product version and the
 * executing assembly's configuration attribute.
 */
using System.Diagnostics;
using System.Reflection;

namespace Pharmacy.Presentation.Extension
{
    public static class FileVersionInfoExtensions
    {
        public static string ApplicationVersion(this FileVersionInfo fileVersionInfo, AssemblyConfigurationAttribute assemblyConfigurationAttribute)
        {
            if (fileVersionInfo == null)
            {
                return null;
            }


            // For example, product version "2.5.1" with configuration "Release" gives
            // "2.5.1-Release"; a missing or blank configuration leaves "2.5.1".
            return assemblyConfigurationAttribute != null && !string.IsNullOrWhiteSpace(assemblyConfigurationAttribute.Configuration)
                ? fileVersionInfo.ProductVersion + "-" + assemblyConfigurationAttribute.Configuration
                : fileVersionInfo.ProductVersion;
        }

        public static string ShortApplicationVersion(this FileVersionInfo fileVersionInfo)
        {
            // Drops any suffix after the first hyphen before parsing, so "2.5.1-Release" becomes
            // "2.5"; Version.Parse throws if the remainder lacks a major and a minor part.
            var version = System.Version.Parse(fileVersionInfo.ProductVersion.Split('-')[0]);
            return version.Major.ToString() + "." + version.Minor;
        }

        public static AssemblyConfigurationAttribute GetAssemblyConfigurationAttribute()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var attributes = assembly.GetCustomAttributes();
            return System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyConfigurationAttribute)) as AssemblyConfigurationAttribute;
        }
    }
}
