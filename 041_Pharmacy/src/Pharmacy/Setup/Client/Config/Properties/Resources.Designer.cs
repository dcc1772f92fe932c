namespace Pharmacy.Setup.Client.Config.Properties {


    /// <summary>
    ///   A strongly-typed resource class, for looking up the default configuration data (XML).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Setup.Client.Config.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up the certificates XML (Certificates/Certificate with Id, Name, Key, Issuer).
        /// </summary>
        internal static string Certificates {
            get {
                return ResourceManager.GetString("Certificates", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the servers XML (Servers/Server with Name, CertificateUid).
        /// </summary>
        internal static string Servers {
            get {
                return ResourceManager.GetString("Servers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the workstations XML (Workstations/Workstation with Name, Id).
        /// </summary>
        internal static string Workstations {
            get {
                return ResourceManager.GetString("Workstations", resourceCulture);
            }
        }
    }
}
