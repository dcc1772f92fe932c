/*
 * Shows a workflow message box whose text is a localized title, and passes each button press to
 * the action delegate given at construction. The base class gets the workflow message's id and
 * buttons but empty title and text, because MessageText is overridden to read its text from
 * resources. Pressing an apply option stores the button as the selection, turns commands off,
 * refreshes button state, and then runs the delegate and any post-execution callback.
 */
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Resources;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.ViewModel
{
    public class AskTotalPriceMessageBoxViewModel : UIMessageBoxViewModel
    {
        /// <summary>
        /// Receives this view model, the pressed button and the kind of action; it is invoked on
        /// every press routed through ActionOnButtonPressed, so it must not be null.
        /// </summary>
        private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> _actions;        
        /// <summary>
        /// Stays null until MessageText is first read, then holds the dictionary built from the
        /// resources.
        /// </summary>
        private SoftwareLanguageDictionary _messageText;

        public AskTotalPriceMessageBoxViewModel(
            IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
            WorkflowMessage workflowMessage,
            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> actions)
            : base(workflowMessage.MessageId, buttons, new SoftwareLanguageDictionary(string.Empty, string.Empty), new SoftwareLanguageDictionary(string.Empty, string.Empty), workflowMessage, null, null)
        {
            _actions = actions;
        }

        #region Override UIMessageBoxViewModel

        public override string MessageText
        {
            get
            {
                // lazy loading
                if (_messageText == null)
                {
                    // Looks up the "Title" key once; later reads reuse the cached dictionary and
                    // only read its LocalisedString.
                    _messageText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.AskTotalPriceMessageBoxViewModel.ResourceManager, "Title");
                }
                return _messageText.LocalisedString;
            }
        }

        protected void ApplyOptionPressed(WorkflowMessageBoxButtonDataContract button)
        {
            // The selection and the disabled state are set before the refresh so that the
            // CanExecute checks see them, and before the delegate runs.
            _selectedItem = button;
            CommandIsEnabled = false;
            RefreshButtonState();
            ActionOnButtonPressed(button, ButtonActionId.ApplyOption);
        }

        public override void RefreshButtonState()
        {
            base.RefreshButtonState();

            // refresh on the last selected item may have changed the button status enablement of the others.
            if (ApplyOptionCommand != null) ApplyOptionCommand.RaiseCanExecuteChanged();
            if (CloseCommand != null) CloseCommand.RaiseCanExecuteChanged();
        }

        protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            // The delegate runs first; the post-execution callback, when set, then receives this
            // same view model.
            _actions(this, button, buttonActionId);
            if (PostExecutionCallBack != null)
            {
                PostExecutionCallBack(this);
            }
        }

        #endregion
    }
}
