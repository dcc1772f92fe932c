/*
 * Holds a hyperlink's info object together with its display text and description, as plain
 * settable properties.
 */
using Telerik.Windows.Documents.Model;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class HyperlinkInfoText
    {
        public HyperlinkInfo HyperlinkInfo { get; set; }
        public string HyperlinkText { get; set; }
        public string HyperlinkDescription { get; set; }
    }
}
