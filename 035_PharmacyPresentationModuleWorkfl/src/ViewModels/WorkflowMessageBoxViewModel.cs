/*
 * Adapts a WorkflowMessageBoxDataContract into a message-box view model. The constructor gives the
 * base class a fresh Guid plus the contract's buttons, detail message and message, with null for
 * the last two arguments. It then keeps the contract and copies its orientation and input-box
 * flags.
 */
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Workflow;
using System;

namespace Pharmacy.Presentation.Module.Workflow.ViewModels
{
    /// <summary>
    /// Viewmodel representing an Information Messsage on the screen
    /// </summary>
    public class WorkflowMessageBoxViewModel :
        MessageBoxViewModelBase
    {
        #region Protected Fields

        /// <summary>
        /// Contract underlying the MessageBox
        /// </summary>
        protected WorkflowMessageBoxDataContract MessageBoxContract;

        #endregion Protected Fields

        #region Public Constructors

        /// <summary>
        /// Constructor for Information Messages
        /// </summary>
        public WorkflowMessageBoxViewModel(WorkflowMessageBoxDataContract workflowActivity)
            : base(Guid.NewGuid(),
                  workflowActivity.Buttons,
                  workflowActivity.DetailMessage,
                  workflowActivity.Message,
                  null, null)
        {
            // The contract is kept in a protected field, so derived view models can read values
            // the base constructor did not take.
            MessageBoxContract = workflowActivity;
            IsHorizontallyOriented = workflowActivity.IsHorizontallyOriented;
            IsInputMessageBox = workflowActivity.IsInputMessageBox;
        }

        #endregion Public Constructors
    }
}
