/*
 * Serves as the shared base for workflow notifications that report a missing validation sign-off.
 * It keeps a per-language message dictionary and the workflow context. From these it builds the
 * displayed message, the workflow name and a sign-off command. Subclasses provide only the roles
 * that may sign off.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class ValidationSignOffMissingBaseViewModel : NotificationBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Looked up by the current UI language each time Message is read.
        /// </summary>
        private readonly SoftwareLanguageDictionary _message;
        private readonly IWorkflowDataContext _workflowDataContext;

        #endregion

        #region Constructor

        [SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.ArgumentNullException.#ThrowIfNull<!!0>(T,System.String)", Justification = "ThrowIfNull can be ignored because we have a test for the NULL value!")]
        public ValidationSignOffMissingBaseViewModel(WorkflowRaiseNotificationDataContractBase notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext, SoftwareLanguageDictionary notificationMessage)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // Rejects a null notification before any state is stored.
            if (Equals(notification, null))
            {
                throw new ArgumentNullException(nameof(notification));
            }

            _message = notificationMessage;

            _workflowDataContext = workflowDataContext;
        }

        #endregion

        #region Properties

        public string Message
        {
            get
            {
                // The current UI culture is converted to a SoftwareLanguage key, so the text
                // follows the thread's culture at read time.
                return _message[LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture)];
            }
        }

        /// <summary>
        /// Returning null leaves a double-click on this notification with no action.
        /// </summary>
        public override ICommand NotificationDoubleClicked => null;

        public string WorkflowName
        {
            get
            {
                if (Equals(_workflowDataContext, null))
                {
                    return string.Empty;
                }

                // The workflow type and tag are joined by one space, so type X with tag 12 gives
                // "X 12".
                return $"{_workflowDataContext.WorkflowType} {_workflowDataContext.Tag}";
            }
        }

        public ICommand SignOffCommand
        {
            get
            {
                // A new command is built on every read. It can execute if the current user holds
                // any role in RolesAccessSignoff. Running it requests a transition confirmation
                // through ManageNotification.
                Func<object, bool> canCommandBeExecuted = o => RolesAccessSignoff.Any(UserContextManager.HasCurrentUserRoleAccess);

                var signoffCommand = new DelegateCommand<object>(o =>
                {
                    ManageNotification(WorkflowNotificationAction.TransitionConfirmRequest);
                },
                  canCommandBeExecuted);
                return signoffCommand;
            }
        }

        public override int Rank => 10;

        #endregion

        #region Methods

        /// <summary>
        /// Message depends on the UI culture, so it is re-raised after the base handles the
        /// language change.
        /// </summary>
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => Message);
        }

        #endregion

        /// <summary>
        /// Roles checked by SignOffCommand. A user holding any one of them may sign off.
        /// </summary>
        protected abstract RoleAccessSignoff[] RolesAccessSignoff { get; }
    }
}
