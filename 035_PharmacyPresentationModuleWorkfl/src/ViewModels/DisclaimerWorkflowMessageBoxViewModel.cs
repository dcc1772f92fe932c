/*
 * Drives a modal disclaimer dialog that offers accept and cancel commands to the view. Each
 * command looks up the matching entry in ButtonList by the helper's button id and passes it to
 * ActionOnButtonPressed with Apply or Cancel. The dialog is created with a new Guid and with
 * IsModal and StayOpen set to true. Every button path then sets StayOpen to false after the base
 * handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Common.Helper;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
    public class DisclaimerWorkflowMessageBoxViewModel : UIMessageBoxViewModel
    {
        private readonly System.Windows.Input.ICommand _acceptCommand;
        private readonly System.Windows.Input.ICommand _cancelCommand;

        /// <summary>
        /// Starts true and changes only through the protected IsAcceptFocussed setter, which raises
        /// property change notification.
        /// </summary>
        private bool _isAcceptFocussed = true;

        /// <summary>
        /// Guards AcceptTerm so that accept is forwarded only once for the life of this instance;
        /// nothing resets it, and DeclineTerms does not check it.
        /// </summary>
        private bool _hasAccepted = false;

        public DisclaimerWorkflowMessageBoxViewModel(IEnumerable<WorkflowMessageBoxButtonDataContract> buttons, SoftwareLanguageDictionary detailMessage,
            SoftwareLanguageDictionary message,
            Action<UIMessageBoxViewModel, DataContract.Workflow.WorkflowMessageBoxButtonDataContract, string> actions)
            : base(Guid.NewGuid(), buttons, detailMessage, message, null, actions, null)
        {

            _acceptCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(AcceptTerm);
            _cancelCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(DeclineTerms);
            this.IsModal = true;
            this.StayOpen = true;
        }

        public System.Windows.Input.ICommand AcceptCommand
        {
            get { return _acceptCommand; }
        }

        public System.Windows.Input.ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        public bool IsAcceptFocussed
        {
            get { return _isAcceptFocussed; }
            protected set
            {
                _isAcceptFocussed = value;
                RaisePropertyChanged(() => this.IsAcceptFocussed);
            }
        }

        protected override void ActionOnButtonPressed(DataContract.Workflow.WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            base.ActionOnButtonPressed(button, buttonActionId);
            // Clearing StayOpen after the base call covers buttons handled by the base class as
            // well as the two commands below.
            this.StayOpen = false;
        }

        public void DeclineTerms()
        {
            // Cancel is looked up by the helper's cancel id and reported as Cancel; with no guard
            // here, each call forwards again.
            this.ActionOnButtonPressed(this.ButtonList.FirstOrDefault(b => b.UniqueId == WorkflowMessageBoxButtonHelper.ButtonCancel.UniqueId), ButtonActionId.Cancel);
            this.StayOpen = false;
        }

        private void AcceptTerm()
        {
            if (!_hasAccepted)
            {
                // The flag is set before the base call, so a repeated accept made while that call
                // is still running is ignored.
                _hasAccepted = true;
                // Accept is looked up by the helper's accept id and reported as Apply; if no
                // button matches, null is passed on.
                this.ActionOnButtonPressed(this.ButtonList.FirstOrDefault(b => b.UniqueId == WorkflowMessageBoxButtonHelper.ButtonAccept.UniqueId), ButtonActionId.Apply);
                this.StayOpen = false;
            }
        }
    }
}
