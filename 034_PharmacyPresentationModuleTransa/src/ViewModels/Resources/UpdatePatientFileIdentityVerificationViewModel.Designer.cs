namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UpdatePatientFileIdentityVerificationViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal UpdatePatientFileIdentityVerificationViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.UpdatePatientFileIdentityVerificationViewModel", typeof(UpdatePatientFileIdentityVerificationViewModel).Assembly);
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
        ///   Looks up a localized string similar to Reject identity with patient creation message.
        /// </summary>
        public static string RejectIdentityWithPatientCreationMessage
        {
            get { return ResourceManager.GetString("RejectIdentityWithPatientCreationMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reject identity without patient creation message.
        /// </summary>
        public static string RejectIdentityWithoutPatientCreationMessage
        {
            get { return ResourceManager.GetString("RejectIdentityWithoutPatientCreationMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Validation title.
        /// </summary>
        public static string ValidationTitle
        {
            get { return ResourceManager.GetString("ValidationTitle", resourceCulture); }
        }
    }
}
