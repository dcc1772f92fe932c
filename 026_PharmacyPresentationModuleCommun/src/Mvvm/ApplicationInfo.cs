using System.Reflection;

namespace Pharmacy.Presentation.Module.Communications.Mvvm
{
    /// <summary>
    /// Information about the running program, read from its entry assembly.
    /// </summary>
    public static class ApplicationInfo
    {
        /// <summary>
        /// The product name of the entry assembly, or its name when it has no product attribute.
        /// </summary>
        public static string ProductName
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                var attribute = assembly.GetCustomAttribute<AssemblyProductAttribute>();
                return attribute != null ? attribute.Product : assembly.GetName().Name;
            }
        }
    }
}
