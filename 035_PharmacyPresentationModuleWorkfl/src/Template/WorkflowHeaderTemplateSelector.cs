/*
 * Chooses the header template of a workflow list entry. A WorkflowDataViewModel whose WorkflowType
 * passes DetailedWotkflowItemInWorkflowListView gets DetailedPrescriptionWorkflowTemplate, and
 * other workflows get DefaultTemplate. Any other item gets null, so this selector supplies no
 * template for it.
 */
using Pharmacy.Presentation.ViewModel;
using System.Windows.Controls;
using System.Windows;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class WorkflowHeaderTemplateSelector : DataTemplateSelector {

        public DataTemplate DetailedPrescriptionWorkflowTemplate { get; set; }

        public DataTemplate DefaultTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {

            var workflow = item as WorkflowDataViewModel;
            if (workflow == null) {
                return null;
            }
            if (workflow.WorkflowType.DetailedWotkflowItemInWorkflowListView()) { 
                return DetailedPrescriptionWorkflowTemplate;
            }
            return DefaultTemplate;
        }
    }
}
