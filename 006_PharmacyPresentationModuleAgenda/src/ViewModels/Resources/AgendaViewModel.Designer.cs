namespace Pharmacy.Presentation.Module.Agenda.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AgendaViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AgendaViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AgendaViewModel", typeof(AgendaViewModel).Assembly);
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
        ///   Looks up a localized string similar to Appointments.
        /// </summary>
        public static string Appointments
        {
            get { return ResourceManager.GetString("Appointments", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Date range.
        /// </summary>
        public static string DateRange
        {
            get { return ResourceManager.GetString("DateRange", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inactive.
        /// </summary>
        public static string Inactive
        {
            get { return ResourceManager.GetString("Inactive", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Of.
        /// </summary>
        public static string Of
        {
            get { return ResourceManager.GetString("Of", resourceCulture); }
        }
    }
}
