namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UpdatePatientFileCompositeViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal UpdatePatientFileCompositeViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources.UpdatePatientFileCompositeViewModel", typeof(UpdatePatientFileCompositeViewModel).Assembly);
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
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string Create
        {
            get { return ResourceManager.GetString("Create", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create patient file header.
        /// </summary>
        public static string CreatePatientFileHeader
        {
            get { return ResourceManager.GetString("CreatePatientFileHeader", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reject.
        /// </summary>
        public static string Reject
        {
            get { return ResourceManager.GetString("Reject", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reject identity reason text.
        /// </summary>
        public static string RejectIdentityReasonText
        {
            get { return ResourceManager.GetString("RejectIdentityReasonText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Synchronize.
        /// </summary>
        public static string Synchronize
        {
            get { return ResourceManager.GetString("Synchronize", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update patient file header.
        /// </summary>
        public static string UpdatePatientFileHeader
        {
            get { return ResourceManager.GetString("UpdatePatientFileHeader", resourceCulture); }
        }
    }
}
