/*
 * Picks the icon template for a signed compliance pack version: the empty-pack image when the
 * version's IsCompliancePackNowEmpty flag is true, and the normal signed image otherwise.
 */
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public class PatientCompliancePackSignedVersionParentIconTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SignedVersionImageTemplate { get; set; }
        public DataTemplate EmptySignedVersionImageTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any other item falls back to the base selector's result.
            if (item is not PatientCompliancePackSignedVersionViewModel viewModel)
                return base.SelectTemplate(item, container);

            return viewModel.IsCompliancePackNowEmpty ? EmptySignedVersionImageTemplate : SignedVersionImageTemplate;
        }
    }
}
