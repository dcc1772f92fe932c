namespace Pharmacy.Presentation.Module.Communications.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientLinkType
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PatientLinkType()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Communications.Resources.PatientLinkType", typeof(PatientLinkType).Assembly);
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
        ///   Looks up a localized string similar to All.
        /// </summary>
        public static string All
        {
            get { return ResourceManager.GetString("All", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Without patient link.
        /// </summary>
        public static string WithoutPatientLink
        {
            get { return ResourceManager.GetString("WithoutPatientLink", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to With patient link.
        /// </summary>
        public static string WithPatientLink
        {
            get { return ResourceManager.GetString("WithPatientLink", resourceCulture); }
        }
    }
}
