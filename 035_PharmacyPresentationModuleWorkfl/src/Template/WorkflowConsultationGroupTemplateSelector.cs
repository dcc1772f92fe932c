/*
 * Chooses a template for each consultation list item by its view model type.
 * WorkflowPatientViewModel gets PatientTemplate, WorkflowGroupViewModel gets PatientGroupTemplate,
 * and WorkflowGroupTransactionViewModel gets GroupTemplate. An unset matching template, a null
 * item or any other type falls back to UnknownTemplate.
 */
using System.Windows.Controls;
using System.Windows;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class WorkflowConsultationGroupTemplateSelector : DataTemplateSelector {
        public DataTemplate PatientTemplate { get; set; }

        public DataTemplate PatientGroupTemplate { get; set; }

        public DataTemplate GroupTemplate { get; set; }

        public DataTemplate UnknownTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if (item is WorkflowPatientViewModel) {
                return PatientTemplate ?? UnknownTemplate;
            }
            else if (item is WorkflowGroupViewModel) {
                return PatientGroupTemplate ?? UnknownTemplate;
            }
            else if (item is WorkflowGroupTransactionViewModel) {
                return GroupTemplate ?? UnknownTemplate;
            }
            return UnknownTemplate;
        }
    }
}
