namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class OutputSearchViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal OutputSearchViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.OutputSearchViewModel", typeof(OutputSearchViewModel).Assembly);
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
        ///   Looks up a localized string similar to Birth date column header.
        /// </summary>
        public static string BirthDateColumn_Header
        {
            get { return ResourceManager.GetString("BirthDateColumn_Header", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient first name column header.
        /// </summary>
        public static string PatientFirstNameColumn_Header
        {
            get { return ResourceManager.GetString("PatientFirstNameColumn_Header", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Patient last name column header.
        /// </summary>
        public static string PatientLastNameColumn_Header
        {
            get { return ResourceManager.GetString("PatientLastNameColumn_Header", resourceCulture); }
        }
    }
}
