/*
 * Exposes a ResourceManager for the DesignTimeResources resource set in this assembly, plus a
 * settable culture. The manager is built on first access and cached. The class defines no string
 * accessors, so Culture is only stored here.
 */
namespace Pharmacy.Presentation.Module.Communications.Properties.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DesignTimeResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DesignTimeResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    // The base name, once concatenated, must match the embedded resource's full
                    // name, or lookups through this manager find nothing.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Communications.Properties.Resources.DesignTimeResou" +
                            "rces", typeof(DesignTimeResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Culture stays null until a caller sets it, and no member of this class reads it.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
    }
}
