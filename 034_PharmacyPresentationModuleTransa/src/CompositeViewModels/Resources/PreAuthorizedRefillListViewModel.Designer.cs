namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PreAuthorizedRefillListViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PreAuthorizedRefillListViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources.PreAuthorizedRefillListViewModel", typeof(PreAuthorizedRefillListViewModel).Assembly);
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
        ///   Looks up a localized string similar to No pre authorized refill in filter text block text.
        /// </summary>
        public static string NoPreAuthorizedRefillInFilterTextBlock_Text
        {
            get { return ResourceManager.GetString("NoPreAuthorizedRefillInFilterTextBlock_Text", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No pre authorized refill text block text.
        /// </summary>
        public static string NoPreAuthorizedRefillTextBlock_Text
        {
            get { return ResourceManager.GetString("NoPreAuthorizedRefillTextBlock_Text", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pre authorized refill days text.
        /// </summary>
        public static string PreAuthorizedRefillDaysText
        {
            get { return ResourceManager.GetString("PreAuthorizedRefillDaysText", resourceCulture); }
        }
    }
}
