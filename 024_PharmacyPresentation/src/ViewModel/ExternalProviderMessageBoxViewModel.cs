/*
 * Shows a message box for an external-provider workflow message, with its text loaded lazily from
 * localized resources instead of taken from the workflow message. A button press goes through
 * ActionOnButtonPressed, which calls the delegate supplied by the caller and then the optional
 * post-execution callback with this instance. ApplyOptionPressed records the chosen button and
 * disables commands before dispatching that action.
 */
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using System;
using System.Collections.Generic;
using Messages = Pharmacy.Presentation.ViewModel.Resources.ExternalProviderMessageBoxViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class ExternalProviderMessageBoxViewModel : UIMessageBoxViewModel
    {
        private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> _actions;
        private readonly PatientDataContract _patient;
        private SoftwareLanguageDictionary _messageText;
        
        /// <summary>
        /// The base gets empty title and text dictionaries because MessageText is overridden. The
        /// active patient is read once here, so a later change in the context is not picked up.
        /// </summary>
        public ExternalProviderMessageBoxViewModel(IApplicationContext applicationContext, IEnumerable<WorkflowMessageBoxButtonDataContract> buttons, WorkflowMessage workflowMessage, Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> actions) : base(workflowMessage.MessageId, buttons, new SoftwareLanguageDictionary(string.Empty, string.Empty), new SoftwareLanguageDictionary(string.Empty, string.Empty), workflowMessage, null, null)
        {
            _actions = actions;
            _patient = applicationContext.ActivePatient;
        }

        public override string MessageText
        {
            get
            {
                // The resource is loaded on first read and cached, so later reads reuse the same
                // dictionary.
                if (_messageText == null)
                {
                    _messageText = SoftwareLanguageDictionary.GetLocalizedMessage(Messages.ResourceManager,nameof(Messages.Title));
                }

                return _messageText.LocalisedString;
            }
        }

        protected void ApplyOptionPressed(WorkflowMessageBoxButtonDataContract button)
        {
            _selectedItem = button;
            // The enabled flag is cleared before RefreshButtonState, so the can-execute requery it
            // raises sees the disabled state.
            CommandIsEnabled = false;
            RefreshButtonState();
            ActionOnButtonPressed(button, ButtonActionId.ApplyOption);
        }
        public override void RefreshButtonState()
        {
            base.RefreshButtonState();

            // Either command may be null, so each is checked before its can-execute change is
            // raised.
            if (ApplyOptionCommand != null)
            {
                ApplyOptionCommand.RaiseCanExecuteChanged();
            }

            if (CloseCommand != null)
            {
                CloseCommand.RaiseCanExecuteChanged();
            }
        }

        protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            // The caller's delegate runs first, and the post-execution callback only runs after it
            // returns.
            _actions.Invoke(this, button, buttonActionId);

            if (PostExecutionCallBack != null)
            {
                PostExecutionCallBack(this);
            }
        }
    }
}
