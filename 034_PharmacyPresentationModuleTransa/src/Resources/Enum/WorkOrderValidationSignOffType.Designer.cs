namespace Pharmacy.Presentation.Module.Transaction.Resources.Enum
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class WorkOrderValidationSignOffType
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal WorkOrderValidationSignOffType()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Resources.Enum.WorkOrderValidationSignOffType", typeof(WorkOrderValidationSignOffType).Assembly);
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
        ///   Looks up a localized string similar to Content container validation.
        /// </summary>
        public static string ContentContainerValidation
        {
            get { return ResourceManager.GetString("ContentContainerValidation", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rx entry validation.
        /// </summary>
        public static string RxEntryValidation
        {
            get { return ResourceManager.GetString("RxEntryValidation", resourceCulture); }
        }
    }
}
