namespace Pharmacy.Presentation.Module.Communications.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CommunicationNotificationsViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal CommunicationNotificationsViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Communications.ViewModels.Resources.CommunicationNotificationsViewModel", typeof(CommunicationNotificationsViewModel).Assembly);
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
        ///   Looks up a localized string similar to All users.
        /// </summary>
        public static string AllUsers
        {
            get { return ResourceManager.GetString("AllUsers", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to End date prior to start date.
        /// </summary>
        public static string EndDatePriorToStartDate
        {
            get { return ResourceManager.GetString("EndDatePriorToStartDate", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Future date invalid.
        /// </summary>
        public static string FutureDateInvalid
        {
            get { return ResourceManager.GetString("FutureDateInvalid", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal service user first name.
        /// </summary>
        public static string InternalServiceUserFirstName
        {
            get { return ResourceManager.GetString("InternalServiceUserFirstName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal service user last name.
        /// </summary>
        public static string InternalServiceUserLastName
        {
            get { return ResourceManager.GetString("InternalServiceUserLastName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid date filters.
        /// </summary>
        public static string InvalidDateFilters
        {
            get { return ResourceManager.GetString("InvalidDateFilters", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No notification to display.
        /// </summary>
        public static string NoNotificationToDisplay
        {
            get { return ResourceManager.GetString("NoNotificationToDisplay", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notification management not activated.
        /// </summary>
        public static string NotificationManagementNotActivated
        {
            get { return ResourceManager.GetString("NotificationManagementNotActivated", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start date later than end date.
        /// </summary>
        public static string StartDateLaterThanEndDate
        {
            get { return ResourceManager.GetString("StartDateLaterThanEndDate", resourceCulture); }
        }
    }
}
