/*
 * Splits workflow items between two templates by their WorkflowType. ConsultPatient,
 * InitialMeeting and InitialMeetingQuestioning use ConsultationWorkflowTemplate, and every other
 * workflow type uses OtherWorkflowTemplate.
 */
using Pharmacy.Presentation.ViewModel;
using System.Windows.Controls;
using System.Windows;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class WorkflowTypeTemplateSelector : DataTemplateSelector {

        public DataTemplate ConsultationWorkflowTemplate { get; set; }

        public DataTemplate OtherWorkflowTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            var data = item as WorkflowDataViewModel;
            if (data != null) {
                if (data.WorkflowType == WorkflowType.ConsultPatient || data.WorkflowType == WorkflowType.InitialMeeting || data.WorkflowType == WorkflowType.InitialMeetingQuestioning) {
                    return this.ConsultationWorkflowTemplate;
                }
                else {
                    return this.OtherWorkflowTemplate;
                }
            }
            // Items that are not a WorkflowDataViewModel, null included, go to the base
            // DataTemplateSelector, which returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
