namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TorsaTroPatientRequestTreeItemViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal TorsaTroPatientRequestTreeItemViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.TorsaTroPatientRequestTreeItemViewModel", typeof(TorsaTroPatientRequestTreeItemViewModel).Assembly);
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
        ///   Looks up a localized string similar to Document title text.
        /// </summary>
        public static string DocumentTitleText
        {
            get { return ResourceManager.GetString("DocumentTitleText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Due date before text.
        /// </summary>
        public static string DueDateBeforeText
        {
            get { return ResourceManager.GetString("DueDateBeforeText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Due date day format.
        /// </summary>
        public static string DueDateDayFormat
        {
            get { return ResourceManager.GetString("DueDateDayFormat", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Due date past text.
        /// </summary>
        public static string DueDatePastText
        {
            get { return ResourceManager.GetString("DueDatePastText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error
        {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Home delivery text.
        /// </summary>
        public static string HomeDeliveryText
        {
            get { return ResourceManager.GetString("HomeDeliveryText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Ivr title text.
        /// </summary>
        public static string IvrTitleText
        {
            get { return ResourceManager.GetString("IvrTitleText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient not found.
        /// </summary>
        public static string PatientNotFound
        {
            get { return ResourceManager.GetString("PatientNotFound", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pharmacy expire reason text.
        /// </summary>
        public static string PharmacyExpireReasonText
        {
            get { return ResourceManager.GetString("PharmacyExpireReasonText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pharmacy pickup text.
        /// </summary>
        public static string PharmacyPickupText
        {
            get { return ResourceManager.GetString("PharmacyPickupText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Public title text.
        /// </summary>
        public static string PublicTitleText
        {
            get { return ResourceManager.GetString("PublicTitleText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refill title text.
        /// </summary>
        public static string RefillTitleText
        {
            get { return ResourceManager.GetString("RefillTitleText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Request prescription state accepted.
        /// </summary>
        public static string RequestPrescriptionStateAccepted
        {
            get { return ResourceManager.GetString("RequestPrescriptionStateAccepted", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Request prescription state declined.
        /// </summary>
        public static string RequestPrescriptionStateDeclined
        {
            get { return ResourceManager.GetString("RequestPrescriptionStateDeclined", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Request prescription state pending.
        /// </summary>
        public static string RequestPrescriptionStatePending
        {
            get { return ResourceManager.GetString("RequestPrescriptionStatePending", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Request prescription state ready to pick up.
        /// </summary>
        public static string RequestPrescriptionStateReadyToPickUp
        {
            get { return ResourceManager.GetString("RequestPrescriptionStateReadyToPickUp", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Request prescription state released.
        /// </summary>
        public static string RequestPrescriptionStateReleased
        {
            get { return ResourceManager.GetString("RequestPrescriptionStateReleased", resourceCulture); }
        }
    }
}
