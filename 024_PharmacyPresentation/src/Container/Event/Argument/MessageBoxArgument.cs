/*
 * Carries a message box view model together with the workflow Guid it belongs to; both are set
 * once in the constructor and are read-only to other code afterwards.
 */
using Pharmacy.Presentation.ViewModel;
using System;

namespace Pharmacy.Presentation.Container.Event.Argument
{
    public class MessageBoxArgument
    {
        public MessageBoxArgument(System.Guid workflowIdentifier, UIMessageBoxViewModel messageBoxViewModel)
        {
            MessageBoxViewModel = messageBoxViewModel;
            WorkflowIdentifier = workflowIdentifier;
        }

        public UIMessageBoxViewModel MessageBoxViewModel { get; private set; }
        public System.Guid WorkflowIdentifier { get; private set; }
    }
}
