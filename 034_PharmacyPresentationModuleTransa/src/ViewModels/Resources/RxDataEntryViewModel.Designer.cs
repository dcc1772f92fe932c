namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RxDataEntryViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RxDataEntryViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.ViewModels.Resources.RxDataEntryViewModel", typeof(RxDataEntryViewModel).Assembly);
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
        ///   Looks up a localized string similar to Instruction fill now.
        /// </summary>
        public static string InstructionFillNow
        {
            get { return ResourceManager.GetString("InstructionFillNow", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Instruction place on file.
        /// </summary>
        public static string InstructionPlaceOnFile
        {
            get { return ResourceManager.GetString("InstructionPlaceOnFile", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to New rx from fax.
        /// </summary>
        public static string NewRxFromFax
        {
            get { return ResourceManager.GetString("NewRxFromFax", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer from fax.
        /// </summary>
        public static string TransferFromFax
        {
            get { return ResourceManager.GetString("TransferFromFax", resourceCulture); }
        }
    }
}
