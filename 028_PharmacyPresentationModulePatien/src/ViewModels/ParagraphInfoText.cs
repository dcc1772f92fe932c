/*
 * Carries a single paragraph indent value as a plain settable property.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ParagraphInfoText
    {
        public short Indent { get; set; }
    }
}
