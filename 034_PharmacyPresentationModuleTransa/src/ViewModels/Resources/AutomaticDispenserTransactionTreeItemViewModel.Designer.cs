namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AutomaticDispenserTransactionTreeItemViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AutomaticDispenserTransactionTreeItemViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.AutomaticDispenserTransactionTreeItemViewModel", typeof(AutomaticDispenserTransactionTreeItemViewModel).Assembly);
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
        ///   Looks up a localized string similar to Dispenser validation error.
        /// </summary>
        public static string DispenserValidationError
        {
            get { return ResourceManager.GetString("DispenserValidationError", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dispenser validation error invalid patient.
        /// </summary>
        public static string DispenserValidationErrorInvalidPatient
        {
            get { return ResourceManager.GetString("DispenserValidationErrorInvalidPatient", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dispenser validation error patient deactivated from group.
        /// </summary>
        public static string DispenserValidationErrorPatientDeactivatedFromGroup
        {
            get { return ResourceManager.GetString("DispenserValidationErrorPatientDeactivatedFromGroup", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Dispenser validation error start date passed.
        /// </summary>
        public static string DispenserValidationErrorStartDatePassed
        {
            get { return ResourceManager.GetString("DispenserValidationErrorStartDatePassed", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to In progress.
        /// </summary>
        public static string InProgress
        {
            get { return ResourceManager.GetString("InProgress", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No group.
        /// </summary>
        public static string NoGroup
        {
            get { return ResourceManager.GetString("NoGroup", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sent.
        /// </summary>
        public static string Sent
        {
            get { return ResourceManager.GetString("Sent", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Waiting for delivery.
        /// </summary>
        public static string WaitingForDelivery
        {
            get { return ResourceManager.GetString("WaitingForDelivery", resourceCulture); }
        }
    }
}
