namespace Pharmacy.Presentation.Module.Communications.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ComposeMessageViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ComposeMessageViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Communications.ViewModels.Resources.ComposeMessageViewModel", typeof(ComposeMessageViewModel).Assembly);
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
        ///   Looks up a localized string similar to Bad file.
        /// </summary>
        public static string BadFile
        {
            get { return ResourceManager.GetString("BadFile", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Discard message.
        /// </summary>
        public static string DiscardMessage
        {
            get { return ResourceManager.GetString("DiscardMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid all in one printer warning.
        /// </summary>
        public static string InvalidAllInOnePrinterWarning
        {
            get { return ResourceManager.GetString("InvalidAllInOnePrinterWarning", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max caracters.
        /// </summary>
        public static string MaxCaracters
        {
            get { return ResourceManager.GetString("MaxCaracters", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message.
        /// </summary>
        public static string Message
        {
            get { return ResourceManager.GetString("Message", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Processing fax.
        /// </summary>
        public static string ProcessingFax
        {
            get { return ResourceManager.GetString("ProcessingFax", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Re send button.
        /// </summary>
        public static string ReSendButton
        {
            get { return ResourceManager.GetString("ReSendButton", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save confirmation message.
        /// </summary>
        public static string SaveConfirmationMessage
        {
            get { return ResourceManager.GetString("SaveConfirmationMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send button.
        /// </summary>
        public static string SendButton
        {
            get { return ResourceManager.GetString("SendButton", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Send button fax invalid.
        /// </summary>
        public static string SendButton_FaxInvalid
        {
            get { return ResourceManager.GetString("SendButton_FaxInvalid", resourceCulture); }
        }
    }
}
