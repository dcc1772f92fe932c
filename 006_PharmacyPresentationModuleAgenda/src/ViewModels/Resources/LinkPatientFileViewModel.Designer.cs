namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LinkPatientFileViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LinkPatientFileViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.LinkPatientFileViewModel", typeof(LinkPatientFileViewModel).Assembly);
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
        ///   Looks up a localized string similar to Minutes.
        /// </summary>
        public static string Minutes
        {
            get { return ResourceManager.GetString("Minutes", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mismatch confirmation text.
        /// </summary>
        public static string MismatchConfirmationText
        {
            get { return ResourceManager.GetString("MismatchConfirmationText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mismatch confirmation title.
        /// </summary>
        public static string MismatchConfirmationTitle
        {
            get { return ResourceManager.GetString("MismatchConfirmationTitle", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not specified.
        /// </summary>
        public static string NotSpecified
        {
            get { return ResourceManager.GetString("NotSpecified", resourceCulture); }
        }
    }
}
