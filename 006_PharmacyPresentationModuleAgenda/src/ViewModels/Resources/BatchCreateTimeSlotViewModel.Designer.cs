namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BatchCreateTimeSlotViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal BatchCreateTimeSlotViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.BatchCreateTimeSlotViewModel", typeof(BatchCreateTimeSlotViewModel).Assembly);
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
        ///   Looks up a localized string similar to End date mandatory.
        /// </summary>
        public static string EndDateMandatory
        {
            get { return ResourceManager.GetString("EndDateMandatory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to End date must be more recent than start date.
        /// </summary>
        public static string EndDateMustBeMoreRecentThanStartDate
        {
            get { return ResourceManager.GetString("EndDateMustBeMoreRecentThanStartDate", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to End time mandatory.
        /// </summary>
        public static string EndTimeMandatory
        {
            get { return ResourceManager.GetString("EndTimeMandatory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to One day of week mandatory.
        /// </summary>
        public static string OneDayOfWeekMandatory
        {
            get { return ResourceManager.GetString("OneDayOfWeekMandatory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to One type mandatory.
        /// </summary>
        public static string OneTypeMandatory
        {
            get { return ResourceManager.GetString("OneTypeMandatory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start date mandatory.
        /// </summary>
        public static string StartDateMandatory
        {
            get { return ResourceManager.GetString("StartDateMandatory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Start time mandatory.
        /// </summary>
        public static string StartTimeMandatory
        {
            get { return ResourceManager.GetString("StartTimeMandatory", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Time slot duration exceeds end time.
        /// </summary>
        public static string TimeSlotDurationExceedsEndTime
        {
            get { return ResourceManager.GetString("TimeSlotDurationExceedsEndTime", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Time slot duration mandatory.
        /// </summary>
        public static string TimeSlotDurationMandatory
        {
            get { return ResourceManager.GetString("TimeSlotDurationMandatory", resourceCulture); }
        }
    }
}
