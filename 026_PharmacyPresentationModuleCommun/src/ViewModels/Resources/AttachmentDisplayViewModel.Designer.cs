namespace Pharmacy.Presentation.Module.Communications.ViewModels.Resources
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AttachmentDisplayViewModel
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal AttachmentDisplayViewModel()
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
                    resourceMan = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Communications.ViewModels.Resources.AttachmentDisplayViewModel", typeof(AttachmentDisplayViewModel).Assembly);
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
        ///   Looks up a localized string similar to Bad extension.
        /// </summary>
        public static string BadExtension
        {
            get { return ResourceManager.GetString("BadExtension", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Insert file.
        /// </summary>
        public static string InsertFile
        {
            get { return ResourceManager.GetString("InsertFile", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max size reached.
        /// </summary>
        public static string MaxSizeReached
        {
            get { return ResourceManager.GetString("MaxSizeReached", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Number of attachment reached.
        /// </summary>
        public static string NumberOfAttachmentReached
        {
            get { return ResourceManager.GetString("NumberOfAttachmentReached", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pdf files.
        /// </summary>
        public static string PdfFiles
        {
            get { return ResourceManager.GetString("PdfFiles", resourceCulture); }
        }
    }
}
