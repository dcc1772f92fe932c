namespace Pharmacy.Presentation.Module.Transaction.Resources.Enum
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RxDataEntryTransferRxAction
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal RxDataEntryTransferRxAction()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Transaction.Resources.Enum.RxDataEntryTransferRxAction", typeof(RxDataEntryTransferRxAction).Assembly);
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
        ///   Looks up a localized string similar to Call pharmacy without proceeding.
        /// </summary>
        public static string CallPharmacyWithoutProceeding
        {
            get { return ResourceManager.GetString("CallPharmacyWithoutProceeding", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create deferred transfer.
        /// </summary>
        public static string CreateDeferredTransfer
        {
            get { return ResourceManager.GetString("CreateDeferredTransfer", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create transfer and refill.
        /// </summary>
        public static string CreateTransferAndRefill
        {
            get { return ResourceManager.GetString("CreateTransferAndRefill", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Link files.
        /// </summary>
        public static string LinkFiles
        {
            get { return ResourceManager.GetString("LinkFiles", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Refuse.
        /// </summary>
        public static string Refuse
        {
            get { return ResourceManager.GetString("Refuse", resourceCulture); }
        }
    }
}
