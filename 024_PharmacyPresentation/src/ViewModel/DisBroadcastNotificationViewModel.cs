/*
 * Notification item for waiting broadcast messages. It parses the notification's priority code
 * into a BroadcastSeverity, which sets the rank via the base SeverityToRank and picks a localized
 * severity word. That word and the waiting count are formatted into Message. Message is also the
 * grouping key, so notifications with the same count and severity text group together.
 * UserPreferenceCommand publishes a UserPreferenceDisEvent, and language changes re-raise Message.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using System;
using System.Globalization;
using System.Windows.Input;
using System.Linq.Expressions;
using DisBroadcastNotificationViewModelResource = Pharmacy.Presentation.ViewModel.Resources.DisBroadcastNotificationViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisBroadcastNotificationViewModel : NotificationBaseViewModel
    {
        #region " Fields "

        private readonly WorkflowDisBroadcastNotificationDataContract _broadcastNotification;

        private readonly IWorkflowDataContext _workflowDataContext;
        #endregion

        #region " Constructor "

        public DisBroadcastNotificationViewModel(WorkflowDisBroadcastNotificationDataContract notification,
                   IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
          : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // This check runs after the base constructor has already received the notification.
            if (notification == null) throw new ArgumentNullException("notification");

            _broadcastNotification = notification;
            _workflowDataContext = workflowDataContext;
        }

        #endregion

        #region " Properties "

        public string WorkflowName
        {
            get
            {
                // With no workflow context the name is empty; otherwise it is the workflow type
                // and tag joined by one space.
                if (_workflowDataContext == null)
                    return string.Empty;

                return _workflowDataContext.WorkflowType + " " + _workflowDataContext.Tag;
            }
        }

        public override int Rank
        {
            get { return SeverityToRank(Severity); }
        }

        public BroadcastSeverity Severity
        {
            get
            {
                BroadcastSeverity result;
                // The priority code is parsed case-insensitively by its text. If no member
                // matches, the result stays the enum's default value, because the TryParse result
                // is not checked.
                Enum.TryParse(_broadcastNotification.PriorityCode.ToString(), true, out result);
                return result;
            }
        }

        private string SeverityResource
        {
            get
            {
                // Any severity other than Medium or High, including a failed parse, shows the Low
                // text.
                switch (Severity)
                {
                    case BroadcastSeverity.Medium: return DisBroadcastNotificationViewModelResource.Medium;
                    case BroadcastSeverity.High: return DisBroadcastNotificationViewModelResource.High;

                    default: return DisBroadcastNotificationViewModelResource.Low;
                }
            }
        }

        public string Message
        {
            get
            {
                // Format argument 0 is the waiting message count and argument 1 the localized
                // severity word.
                return string.Format(DisBroadcastNotificationViewModelResource.WaitingBroadcastMessages,
                                     _broadcastNotification.WaitingMessages, SeverityResource);
            }
        }

        public ICommand UserPreferenceCommand
        {
            get
            {
                // Each read of the property builds a new command instance.
                return new DelegateCommand<object>(o =>
                {
                    EventManager.Publish(new UserPreferenceDisEvent { StartEhrUserPreference = true });
                });
            }
        }

        #endregion

        #region " Methods "
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => Message);
        }

        protected override string GetNotificationGroupingKey()
        {
            return Message;
        }

        #endregion
    }
}
