namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppointmentDialogViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AppointmentDialogViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AppointmentDialogViewModel", typeof(AppointmentDialogViewModel).Assembly);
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
        ///   Looks up a localized string similar to Contact phone number info.
        /// </summary>
        public static string ContactPhoneNumberInfo
        {
            get { return ResourceManager.GetString("ContactPhoneNumberInfo", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Online appointment info.
        /// </summary>
        public static string OnlineAppointmentInfo
        {
            get { return ResourceManager.GetString("OnlineAppointmentInfo", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Online appointment info date.
        /// </summary>
        public static string OnlineAppointmentInfoDate
        {
            get { return ResourceManager.GetString("OnlineAppointmentInfoDate", resourceCulture); }
        }
    }
}
