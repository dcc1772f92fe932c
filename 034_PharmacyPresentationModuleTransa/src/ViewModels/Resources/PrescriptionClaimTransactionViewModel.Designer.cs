namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PrescriptionClaimTransactionViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PrescriptionClaimTransactionViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.PrescriptionClaimTransactionViewModel", typeof(PrescriptionClaimTransactionViewModel).Assembly);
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
        ///   Looks up a localized string similar to Patient.
        /// </summary>
        public static string Patient
        {
            get { return ResourceManager.GetString("Patient", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patients.
        /// </summary>
        public static string Patients
        {
            get { return ResourceManager.GetString("Patients", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rx.
        /// </summary>
        public static string Rx
        {
            get { return ResourceManager.GetString("Rx", resourceCulture); }
        }
    }
}
