/*
 * Chooses the signature-state template for each compliance pack change row from the row's change
 * type and signature date.
 */
using Pharmacy.DataContract.CompliancePack.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public class PatientCompliancePackChangeSignatureTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NotRequiredTemplate { get; set; }
        public DataTemplate UnsignedTemplate { get; set; }
        public DataTemplate SignedTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items of any other type fall back to the base selector's result.
            if (item is not PatientCompliancePackChangeViewModel viewModelNotation)
                return base.SelectTemplate(item, container);

            if (viewModelNotation.DataContract is null)
                return base.SelectTemplate(item, container);

            // A change of type None needs no signature, so it is checked before the date is looked
            // at.
            if (viewModelNotation.DataContract.ChangeType is PatientCompliancePackChangeType.None)
                return NotRequiredTemplate;

            // Any other change type counts as signed once a signature date is present, whatever
            // that date is.
            return viewModelNotation.DataContract.SignatureDate.HasValue ? SignedTemplate : UnsignedTemplate;
        }
    }
}
