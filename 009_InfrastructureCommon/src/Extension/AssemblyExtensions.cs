using System.Reflection;

namespace Infrastructure.Common.Extension
{
    /// <summary>
    /// Extensions of assemblies.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The assembly's version ("1.2.3.4"); an assembly without a version gives an empty string.
        /// </summary>
        public static string GetAssemblyVersion(this Assembly assembly)
        {
            var version = assembly.GetName().Version;
            return version == null ? string.Empty : version.ToString();
        }
    }
}
