namespace Pharmacy.Presentation.Module.Communications.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CreateSrFaxAccountViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CreateSrFaxAccountViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Communications.ViewModels.Resources.CreateSrFaxAccountViewModel", typeof(CreateSrFaxAccountViewModel).Assembly);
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
        ///   Looks up a localized string similar to Contact technical support center.
        /// </summary>
        public static string ContactTechnicalSupportCenter
        {
            get { return ResourceManager.GetString("ContactTechnicalSupportCenter", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fax account activation error.
        /// </summary>
        public static string FaxAccountActivationError
        {
            get { return ResourceManager.GetString("FaxAccountActivationError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fax body.
        /// </summary>
        public static string FaxBody
        {
            get { return ResourceManager.GetString("FaxBody", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fax number error.
        /// </summary>
        public static string FaxNumberError
        {
            get { return ResourceManager.GetString("FaxNumberError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fax subject.
        /// </summary>
        public static string FaxSubject
        {
            get { return ResourceManager.GetString("FaxSubject", resourceCulture); }
        }
    }
}
