namespace Pharmacy.Presentation.Module.Shell.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Global
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Global()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Shell.Resources.Global", typeof(Global).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Module name.
        /// </summary>
        public static string ModuleName
        {
            get { return ResourceManager.GetString("ModuleName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient portal tab name both module activated.
        /// </summary>
        public static string PatientPortalTabNameBothModuleActivated
        {
            get { return ResourceManager.GetString("PatientPortalTabNameBothModuleActivated", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient portal tab name one module activated.
        /// </summary>
        public static string PatientPortalTabNameOneModuleActivated
        {
            get { return ResourceManager.GetString("PatientPortalTabNameOneModuleActivated", resourceCulture); }
        }
    }
}
