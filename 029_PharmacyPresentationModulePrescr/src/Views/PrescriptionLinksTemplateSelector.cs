/*
 * Chooses the WPF data template for each entry in a prescription links list, based on the entry's
 * link type. Both single items and grouped headers (CollectionViewGroup) are handled, and a group
 * is shown with the template of its first item. The template properties must be set by whoever
 * creates the selector, and the default template covers anything that does not match.
 */
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public class PrescriptionLinksTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// One template per link type; each is returned only for its matching case in
        /// SelectTemplate.
        /// </summary>
        public DataTemplate RxToRxTemplate { get; set; }
        public DataTemplate ClinicalServiceToRxTemplate { get; set; }
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate IncidentTemplate { get; set; }
        public DataTemplate CarePlanNoteTemplate { get; set; }
        public DataTemplate TaskItemTemplate { get; set; }
        public DataTemplate VaccinationTemplate { get; set; }
        public DataTemplate EmergencyDrugAdministrationTemplate { get; set; }
        public DataTemplate OrderTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            PrescriptionLinksViewItemModel viewItem = null;
            // A group header takes the link type of its first item, so an empty group, or one
            // whose first item is some other type, gets DefaultTemplate.
            if (item is CollectionViewGroup)
                if ((item as CollectionViewGroup).Items.FirstOrDefault() is PrescriptionLinksViewItemModel prescriptionLinksViewItemModel1)
                    viewItem = prescriptionLinksViewItemModel1;
            if (item is PrescriptionLinksViewItemModel prescriptionLinksViewItemModel2)
                viewItem = prescriptionLinksViewItemModel2;
            if (viewItem != null)
            {
                // A matched case returns its property as it is, so a template that was never set
                // yields null rather than DefaultTemplate. Link types with no case fall through to
                // DefaultTemplate.
                switch (viewItem.LinkType)
                {
                    case PrescriptionLinkedType.RxToRx:
                        return RxToRxTemplate;
                    case PrescriptionLinkedType.ClinicalServiceToRx:
                        return ClinicalServiceToRxTemplate;
                    case PrescriptionLinkedType.Incident:
                        return IncidentTemplate;
                    case PrescriptionLinkedType.CarePlanNote:
                        return CarePlanNoteTemplate;
                    case PrescriptionLinkedType.TaskItem:
                        return TaskItemTemplate;
                    case PrescriptionLinkedType.Vaccination:
                        return VaccinationTemplate;
                    case PrescriptionLinkedType.EmergencyDrugAdministration:
                        return EmergencyDrugAdministrationTemplate;
                    case PrescriptionLinkedType.Order:
                        return OrderTemplate;
                }
            }
            return DefaultTemplate;
        }
    }
}
