namespace Pharmacy.Common.Resources
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TorsaTroErrorHelper
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TorsaTroErrorHelper()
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Common.Resources.TorsaTroErrorHelper", typeof(TorsaTroErrorHelper).Assembly);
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
        /// Looks up a localized string similar to The request was refused: {0}.
        /// </summary>
        internal static string TorsaTroInvalidArgument
        {
            get
            {
                return ResourceManager.GetString("TorsaTroInvalidArgument", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to The request timed out. Please try again..
        /// </summary>
        internal static string TorsaTroTimeOut
        {
            get
            {
                return ResourceManager.GetString("TorsaTroTimeOut", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to An error occurred while communicating with the service..
        /// </summary>
        internal static string TorsaTroOtherError
        {
            get
            {
                return ResourceManager.GetString("TorsaTroOtherError", resourceCulture);
            }
        }
    }
}
