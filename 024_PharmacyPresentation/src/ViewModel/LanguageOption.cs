namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// This object has two custom properties: Locale and DisplayName
    /// </summary>
    public class LanguageOption
    {
        /// <summary>
        /// Locale and DisplayName are plain settable strings with no validation or change
        /// notification.
        /// </summary>
        public string Locale { get; set; }

        public string DisplayName { get; set; }

    }
}
