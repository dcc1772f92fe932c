namespace Pharmacy.Common.Resources
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PatientCompliancePackHelper
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientCompliancePackHelper()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Common.Resources.PatientCompliancePackHelper", typeof(PatientCompliancePackHelper).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Morning.
        /// </summary>
        internal static string Morning
        {
            get
            {
                return ResourceManager.GetString("Morning", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Noon.
        /// </summary>
        internal static string Noon
        {
            get
            {
                return ResourceManager.GetString("Noon", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Dinner.
        /// </summary>
        internal static string Dinner
        {
            get
            {
                return ResourceManager.GetString("Dinner", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to Night.
        /// </summary>
        internal static string Night
        {
            get
            {
                return ResourceManager.GetString("Night", resourceCulture);
            }
        }
    }
}
