/*
 * Maps a product's legal status to a data template by comparing the item's ToString text with
 * resource strings. Targeted substance, controlled and narcotic accept text from either the
 * standard or the Rx resource set, while the remaining four statuses compare only the standard
 * set. The checks run in order and the first match wins. A null item, or text that matches
 * nothing, gets DefaultTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Resources.Enum;

namespace Pharmacy.Presentation.Templates
{
    public class ProductLegalStatusSelector : DataTemplateSelector
    {
        public DataTemplate TargetSubstanceTemplate { get; set; }
        public DataTemplate ControledTemplate { get; set; }
        public DataTemplate NarcoticTemplate { get; set; }
        public DataTemplate PrescriptionRequiredTemplate { get; set; }
        public DataTemplate GeneralPublicTemplate { get; set; }
        public DataTemplate ReportableNarcoticTemplate { get; set; }
        public DataTemplate ReportableControlTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }
        
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                // Matching is on text, so the item may be the status string itself or any object
                // whose ToString yields it; string equality here is exact and case-sensitive.
                var selectedItem = item.ToString();
                if (StandardLegalStatusRes.TargetedSubstance == selectedItem || RxLegalStatusRes.TargetedSubstance == selectedItem)
                {
                    return TargetSubstanceTemplate;
                }
                if (StandardLegalStatusRes.Controlled == selectedItem || RxLegalStatusRes.Controlled == selectedItem)
                {
                    return ControledTemplate;
                }
                if (StandardLegalStatusRes.Narcotic == selectedItem || RxLegalStatusRes.Narcotic == selectedItem)
                {
                    return NarcoticTemplate;
                }
                // For this and the next three statuses only the StandardLegalStatusRes text is
                // compared, so text matching none of them reaches DefaultTemplate.
                if (StandardLegalStatusRes.PrescriptionRequired == selectedItem)
                {
                    return PrescriptionRequiredTemplate;
                }
                if (StandardLegalStatusRes.GeneralPublic == selectedItem)
                {
                    return GeneralPublicTemplate;
                }
                if (StandardLegalStatusRes.ReportableNarcotic == selectedItem)
                {
                    return ReportableNarcoticTemplate;
                }
                if (StandardLegalStatusRes.ReportableControlled == selectedItem)
                {
                    return ReportableControlTemplate;
                }
            }

            return DefaultTemplate;
        }
    }
}
