/*
 * Maps the nullable WorkOrderStatus of a PatientWorkOrderItemViewModel to one of six templates.
 * Several detailed statuses share a template: both waiting states use WaitingDataTemplate, and the
 * paid, picked-up, awaiting-delivery and shipped states use PaidDataTemplate. Closed orders are
 * split by whether the attached work-order contract has any details. Items of another type, or
 * with no status, get NoStatusDataTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.DataContract.TaskItem.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public class PatientWorkOrderItemStatusTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NoStatusDataTemplate
        {
            get;
            set;
        }

        public DataTemplate WaitingDataTemplate
        {
            get;
            set;
        }

        public DataTemplate PaidDataTemplate
        {
            get;
            set;
        }

        public DataTemplate RefundedDataTemplate
        {
            get;
            set;
        }

        public DataTemplate ClosedTemplate
        {
            get;
            set;
        }

        public DataTemplate CheckTemplate
        {
            get;
            set;
        }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets a new empty DataTemplate instead of NoStatusDataTemplate.
            if (item == null)
            {
                return new DataTemplate();
            }

            var aggregationModel = item as PatientWorkOrderItemViewModel;
            if (aggregationModel != null)
            {
                // A null status skips the switch and ends at the NoStatusDataTemplate return
                // below.
                if (aggregationModel.WorkOrderStatus != null)
                {
                    switch (aggregationModel.WorkOrderStatus.Value)
                    {
                        case WorkOrderDetailedStatus.Waiting:
                        case WorkOrderDetailedStatus.WaitingConfirm:
                            return WaitingDataTemplate;

                        case WorkOrderDetailedStatus.Paid:
                        case WorkOrderDetailedStatus.PaidInPerson:
                        case WorkOrderDetailedStatus.PickedUpInPharmacy:
                        // Orders awaiting delivery or shipped share the paid template with paid and
                        // picked-up ones.
                        case WorkOrderDetailedStatus.AwaitingDelivery:
                        case WorkOrderDetailedStatus.Shipped:
                            return PaidDataTemplate;

                        case WorkOrderDetailedStatus.Refunded:
                            return RefundedDataTemplate;

                        case WorkOrderDetailedStatus.Closed:
                            // The null check keeps a missing contract from being dereferenced. For
                            // example, DetailCount 3 gives CheckTemplate, while DetailCount 0 or
                            // no contract gives ClosedTemplate.
                            if(aggregationModel.WorkOrderDataContract != null && aggregationModel.WorkOrderDataContract.DetailCount > 0)
                                return CheckTemplate;
                            return ClosedTemplate;

                        // Any detailed status not listed above falls back to the no-status
                        // template.
                        default:
                            return NoStatusDataTemplate;
                    }
                }
            }

            return NoStatusDataTemplate;
        }
    }
}
