/*
 * Turns a workflow fault-exception notification into bindable display state. The visible message
 * is a fixed localized resource, while the notification's own message is shown only as the tooltip
 * and the error object is exposed as Fault. Rank always uses the Fatal severity, and
 * double-clicking does nothing. IsDetailOpen has its own backing field that raises change
 * notification. OnLanguageChanged refreshes Message, which also serves as the grouping key.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.DataContract.Error;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.ViewModel.Resources;
using FaultViewModel_Resources = Pharmacy.Presentation.ViewModel.Resources.FaultViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class FaultViewModel:NotificationBaseViewModel
    {
        #region Private
        private readonly JalsavanError _error;
        private readonly string _message;
        private bool _isDetailOpen;
        private IWorkflowDataContext _workflowDataContext;
        #endregion Private

        #region Constructors
        public FaultViewModel(FaultExceptionNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            // The raw message is kept for the tooltip, because Message shows a generic resource
            // text instead.
            _message = notification.Message;
            _error = notification.Error;
            _workflowDataContext = workflowDataContext;
        }
        #endregion Constructors

        #region Presentation Properties
        /// <summary>
        /// Gets the name of the workflow associated with this notification.
        /// </summary>
        public string WorkflowName
        {
            get
            {
                if (_workflowDataContext == null)
                    return string.Empty;

                // Return the workflow name or identifier
                return _workflowDataContext.WorkflowType.ToString() + " " + _workflowDataContext.Tag;
            }
        }

        public string Message
        {
            // Every fault shows the same text, and it varies only with the resource culture.
            get { return FaultViewModel_Resources.WorkflowFaultedMessage; }
        }

        public string ToolTip
        {
            get { return _message; }
        }

        public JalsavanError Fault
        {
            get { return _error; }
        }

        public override int Rank
        {
            // The rank is the same Fatal value whatever the wrapped error contains.
            get { return SeverityToRank(FaultExceptionSeverity.Fatal); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Command to execute on double click. Does nothing for fault notifications. Faults have their own view
        /// </summary>
        public override ICommand NotificationDoubleClicked
        {
            // Each read returns a new command whose action is empty, so a double-click does
            // nothing.
            get { return new DelegateCommand<object>((o) => { }); }
        }

        #endregion

        #region Overrides

        public override bool IsDetailOpen
        {
            get
            {
                return _isDetailOpen;
            }
            set
            {
                _isDetailOpen = value;
                // The change is raised here because this override keeps the state in its own
                // field.
                RaisePropertyChanged(() => IsDetailOpen);
            }
        }

        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            // The resource text is chosen by culture, so bindings must re-read Message after a
            // language switch.
            RaisePropertyChanged(() => Message);
        }

        protected override string GetNotificationGroupingKey()
        {
            // Because Message is constant for a culture, all faults share one grouping key.
            return Message;
        }
        #endregion Overrides
    }
}
