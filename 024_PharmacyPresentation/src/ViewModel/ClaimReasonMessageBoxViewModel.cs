/*
 * Shows workflow buttons as reason options in a message box and sends the chosen one back to the
 * caller. The constructor hands the buttons, the message pair and the workflow message to the base
 * message box. It also sets localized captions for apply, no-reason and no-reason-for-all, and
 * wires the commands. Pressing apply records the button, disables the commands and refreshes their
 * state. It then calls the caller's callback and, if one is set, the base post-execution callback.
 */
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.ViewModel
{
    public class ClaimReasonMessageBoxViewModel : UIMessageBoxViewModel
    {
        private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> _actions;
        private bool _isCloseCommandVisible;

        /// <summary>
        /// When workflowMessage is null the box gets a fresh Guid as its id, so boxes without a
        /// workflow message never share an id. The messages tuple is dereferenced, so it must not
        /// be null.
        /// </summary>
        public ClaimReasonMessageBoxViewModel(IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
            WorkflowMessage workflowMessage,
            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, ButtonActionId> actions,
            Tuple<SoftwareLanguageDictionary, SoftwareLanguageDictionary> messages,
            bool isVerticaleOrientedAndHasCancel)
            : base(
                workflowMessage != null ? workflowMessage.MessageId : Guid.NewGuid(),
                buttons,
                messages.Item1,
                messages.Item2,
                workflowMessage,
                null,
                null)
        {

            ApplyOptionButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.ClaimReasonMessageBoxViewModel.ResourceManager, "Apply");
            CloseButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.ClaimReasonMessageBoxViewModel.ResourceManager, "NoReason");
            CloseAllButtonText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.ClaimReasonMessageBoxViewModel.ResourceManager, "NoReasonAll");

            // Whether apply can run is decided by the base's ButtonDisable, so changes to
            // CommandIsEnabled take effect through RefreshButtonState.
            ApplyOptionCommand = new DelegateCommand<WorkflowMessageBoxButtonDataContract>(ApplyOptionPressed, ButtonDisable);
            CloseCommand = new DelegateCommand(ClosePressed);

            _actions = actions;
            IsVerticaleOrientedAndHasCancel = isVerticaleOrientedAndHasCancel;
            this.MaxHeight = 50;
            this.HasTooltip = true;
        }

        /// <summary>
        /// The selection is stored and the buttons are disabled before the callback runs, so the
        /// callback already sees the chosen item and a locked box.
        /// </summary>
        protected void ApplyOptionPressed(WorkflowMessageBoxButtonDataContract button)
        {
            _selectedItem = button;

            CommandIsEnabled = false;
            RefreshButtonState();

            ActionOnButtonPressed(button, ButtonActionId.ApplyOption);
        }

        /// <summary>
        /// The callback gets this box, the button and the action id, and runs before
        /// PostExecutionCallBack. A null actions delegate throws here.
        /// </summary>
        protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            _actions(this, button, buttonActionId);

            if (PostExecutionCallBack != null)
                PostExecutionCallBack(this);
        }

        /// <summary>
        /// Nothing in this class sets the flag, so it stays false until a caller assigns it.
        /// </summary>
        public bool IsCloseCommandVisible
        {
            get { return _isCloseCommandVisible; }
            set
            {
                _isCloseCommandVisible = value;
                RaisePropertyChanged(() => IsCloseCommandVisible);
            }
        }
    }
}
