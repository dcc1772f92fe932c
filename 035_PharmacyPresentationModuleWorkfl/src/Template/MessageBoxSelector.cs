/*
 * Chooses the WPF template for a workflow message box item: a
 * DisclaimerWorkflowMessageBoxViewModel gets DisclaimerDataTemplate, and anything else, null
 * included, gets DefaultWorkflowTemplate. The result is null only when the matching property was
 * left unset.
 */
using System.Windows.Controls;
using System.Windows;
using Pharmacy.Presentation.Module.Workflow.ViewModels;

namespace Pharmacy.Presentation.Module.Workflow.Template {
    public class MessageBoxSelector : DataTemplateSelector {

        public DataTemplate DefaultWorkflowTemplate { get; set; }

        public DataTemplate SpecificCondictionDataTemplate { get; set; }

        public DataTemplate DisclaimerDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {  
            if(item is DisclaimerWorkflowMessageBoxViewModel){
                return DisclaimerDataTemplate;
            }
            return DefaultWorkflowTemplate;
        }
    }
}
