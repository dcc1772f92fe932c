/*
 * Picks the image template for a tree item from the kind of request it carries, choosing among
 * four templates assigned through settable properties.
 */
using System.Windows.Controls;

using Pharmacy.Presentation.ViewModel;
using System.Windows;

namespace Pharmacy.Presentation.Module.Prescription.Templates
{
    public class OrderOriginImageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PatientPortalImageDataTemplate { get; set; }
        public DataTemplate OrderRefillImageDataTemplate { get; set; }
        public DataTemplate OrderRenewalImageDataTemplate { get; set; }
        public DataTemplate OrderProcessedImageDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item != null)
            {
                var serviceOrPrescriptionViewModel = item as ServiceTreeItemViewModel;
                if (serviceOrPrescriptionViewModel != null)
                {
                    // The flags are tested in a fixed order and the first true one wins. For
                    // example, an item with both a patient portal request and a refill request
                    // shows only the patient portal image.
                    if (serviceOrPrescriptionViewModel.HasPatientPortalRequest)
                        return PatientPortalImageDataTemplate;
                    else if (serviceOrPrescriptionViewModel.HasOrderRefillRequest)
                        return OrderRefillImageDataTemplate;
                    else if (serviceOrPrescriptionViewModel.HasOrderRenewalRequest)
                        return OrderRenewalImageDataTemplate;
                    else if (serviceOrPrescriptionViewModel.HasOrderProcessedRequest)
                        return OrderProcessedImageDataTemplate;
                }
            }
            // A null item, an item that is not a ServiceTreeItemViewModel, or one with none of the
            // four flags set gets an empty DataTemplate, so no image is drawn.
            return new DataTemplate();            
        }
    }
}
