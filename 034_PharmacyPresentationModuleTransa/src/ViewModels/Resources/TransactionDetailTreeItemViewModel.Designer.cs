namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TransactionDetailTreeItemViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal TransactionDetailTreeItemViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.TransactionDetailTreeItemViewModel", typeof(TransactionDetailTreeItemViewModel).Assembly);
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
        ///   Looks up a localized string similar to Deceased patient.
        /// </summary>
        public static string DeceasedPatient
        {
            get { return ResourceManager.GetString("DeceasedPatient", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Loading.
        /// </summary>
        public static string Loading
        {
            get { return ResourceManager.GetString("Loading", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient must be closed.
        /// </summary>
        public static string PatientMustBeClosed
        {
            get { return ResourceManager.GetString("PatientMustBeClosed", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient must be linked.
        /// </summary>
        public static string PatientMustBeLinked
        {
            get { return ResourceManager.GetString("PatientMustBeLinked", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unavailable data.
        /// </summary>
        public static string UnavailableData
        {
            get { return ResourceManager.GetString("UnavailableData", resourceCulture); }
        }
    }
}
