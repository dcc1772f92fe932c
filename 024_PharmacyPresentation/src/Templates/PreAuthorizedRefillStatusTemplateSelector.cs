/*
 * Picks one of three data templates for a pre-authorized refill row by its status. The item is
 * read first as a list-item view model and, failing that, as a status data model, and the Status
 * found drives a switch. An item of neither type keeps the Enrolled status, and any status outside
 * the three cases also maps to Enrolled, so the Enrolled template doubles as the default.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Templates
{
    public class PreAuthorizedRefillStatusTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PreAuthorizedRefillEnrolledDataTemplate { get; set; }
        public DataTemplate PreAuthorizedRefillPausedDataTemplate { get; set; }
        public DataTemplate PreAuthorizedRefillStoppedDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets a fresh, empty DataTemplate rather than null, so none of the
            // configured templates is shown for it.
            if (item == null)
                return new DataTemplate();

            // The starting value is what an unrecognised item type ends with, giving it the
            // Enrolled template.
            var status = PreAuthorizedRefillStatus.Enrolled;

            var preAuthorizedRefill = item as PreAuthorizedRefillListItemViewModel;

            if (preAuthorizedRefill != null)
            {
                status = preAuthorizedRefill.Status;
            }
            else
            {
                var patientPreAuthorizedRefillStatusVM = item as PreAuthorizedRefillStatusDataModel;

                if (patientPreAuthorizedRefillStatusVM != null)
                {
                    status = patientPreAuthorizedRefillStatusVM.Status;
                }
            }

            switch (status)
            {
                case PreAuthorizedRefillStatus.Enrolled:
                    return PreAuthorizedRefillEnrolledDataTemplate;
                case PreAuthorizedRefillStatus.Paused:
                    return PreAuthorizedRefillPausedDataTemplate;
                case PreAuthorizedRefillStatus.Stopped:
                    return PreAuthorizedRefillStoppedDataTemplate;
                default:
                    return PreAuthorizedRefillEnrolledDataTemplate;
            }
        }
    }
}
