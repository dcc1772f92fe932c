using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Message box raised by a workflow: a pressed button runs the given action with the input
    /// text, then the post-execution callback. The response sent back to the workflow is built by
    /// GetResponseWorkflowMessage.
    /// </summary>
    public class UIMessageBoxViewModel : MessageBoxViewModelBase
    {
        #region fields

        private readonly Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string> _actions;

        #endregion

        #region constructor

        public UIMessageBoxViewModel(Guid? notificationId, IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
            SoftwareLanguageDictionary detailMessage, SoftwareLanguageDictionary message, WorkflowMessage workflowMessage,
            Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string> actions,
            SoftwareLanguageDictionary subTagMessage)
            : base(notificationId, buttons, detailMessage, message, workflowMessage, subTagMessage)
        {
            _actions = actions;
        }

        #endregion

        #region properties

        /// <summary>
        /// Runs after the action of a pressed button.
        /// </summary>
        public Action<UIMessageBoxViewModel> PostExecutionCallBack { get; set; }

        /// <summary>
        /// Builds the workflow response of a button (message, button, action, input text).
        /// </summary>
        public Func<WorkflowMessage, WorkflowMessageBoxButtonDataContract, ButtonActionId, string, WorkflowMessage> GetResponseWorkflowMessage { get; set; }

        /// <summary>
        /// When set, the response is handed to it instead of being sent as a button press.
        /// </summary>
        public Action<WorkflowMessage> ManageNotification { get; set; }

        /// <summary>
        /// Runs before the notification is managed; it may skip the acknowledgement.
        /// </summary>
        public Action<WorkflowManageNotificationRequest, IWorkflowDataContext> PreManage { get; set; }

        #endregion

        #region methods

        protected override void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            _actions?.Invoke(this, button, InputMessageText);
            PostExecutionCallBack?.Invoke(this);
        }

        /// <summary>
        /// Runs before the response of a batch (respond all) is built; a derived box may replace the button.
        /// </summary>
        public virtual void BeforeBatchActionOnButtonPressed(ref WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
        }

        /// <summary>
        /// Marks the box as answered by a batch (respond all): the response is sent by the batch,
        /// so only the pressed button is kept and the buttons are disabled.
        /// </summary>
        public virtual void BatchActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button, ButtonActionId buttonActionId)
        {
            _selectedItem = button;
            CommandIsEnabled = false;
            RefreshButtonState();
        }

        #endregion
    }
}
