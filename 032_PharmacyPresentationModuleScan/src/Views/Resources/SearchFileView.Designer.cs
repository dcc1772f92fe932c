namespace Pharmacy.Presentation.Module.Scan.Views.Resources
{
    /// <summary>
    /// Localized strings of the scanned images search view (SearchFileView.resx).
    /// </summary>
    public class SearchFileView
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        internal SearchFileView()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Scan.Views.Resources.SearchFileView", typeof(SearchFileView).Assembly);
                }
                return _resourceManager;
            }
        }

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// "{0} of {1} image(s) selected": checked images and total.
        /// </summary>
        public static string ImageTextTextBlock_Text
        {
            get { return ResourceManager.GetString("ImageTextTextBlock_Text", Culture); }
        }
    }
}
