namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class WorkOrderBasicInfoViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal WorkOrderBasicInfoViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.WorkOrderBasicInfoViewModel", typeof(WorkOrderBasicInfoViewModel).Assembly);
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
        ///   Looks up a localized string similar to Complete intervention.
        /// </summary>
        public static string CompleteIntervention
        {
            get { return ResourceManager.GetString("CompleteIntervention", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Document intervention required.
        /// </summary>
        public static string DocumentInterventionRequired
        {
            get { return ResourceManager.GetString("DocumentInterventionRequired", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Expiration.
        /// </summary>
        public static string Expiration
        {
            get { return ResourceManager.GetString("Expiration", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Interventions.
        /// </summary>
        public static string Interventions
        {
            get { return ResourceManager.GetString("Interventions", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to One intervention.
        /// </summary>
        public static string OneIntervention
        {
            get { return ResourceManager.GetString("OneIntervention", resourceCulture); }
        }
    }
}
