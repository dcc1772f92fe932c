namespace Pharmacy.Presentation.Module.Transaction.Resources.Enum
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AutomaticDispensersTransactionsGroupingType
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AutomaticDispensersTransactionsGroupingType()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Resources.Enum.AutomaticDispensersTransactionsGroupingType", typeof(AutomaticDispensersTransactionsGroupingType).Assembly);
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
        ///   Looks up a localized string similar to Dispenser type.
        /// </summary>
        public static string DispenserType
        {
            get { return ResourceManager.GetString("DispenserType", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Group name.
        /// </summary>
        public static string GroupName
        {
            get { return ResourceManager.GetString("GroupName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient name.
        /// </summary>
        public static string PatientName
        {
            get { return ResourceManager.GetString("PatientName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start date.
        /// </summary>
        public static string StartDate
        {
            get { return ResourceManager.GetString("StartDate", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Workorder number.
        /// </summary>
        public static string WorkorderNumber
        {
            get { return ResourceManager.GetString("WorkorderNumber", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Workorder status.
        /// </summary>
        public static string WorkorderStatus
        {
            get { return ResourceManager.GetString("WorkorderStatus", resourceCulture); }
        }
    }
}
