/*
 * Turns a workflow error notification into bindable display state. The constructor copies the
 * severity, keeps a per-language message table and the workflow context, and replaces the tag with
 * the identifier's localised string when one is supplied. Message picks its text from the current
 * UI culture, and Rank is derived from Severity through the base mapping. OnLanguageChanged
 * re-raises Message, which is also used as the grouping key. The Accepted command opens the detail
 * and then reports the Accepted action through ManageNotification.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    public class ErrorNotificationViewModel : NotificationBaseViewModel
    {
        #region Private
        /// <summary>
        /// Holds the notification's message text per software language; Message reads it for the
        /// language of the current UI culture.
        /// </summary>
        private readonly SoftwareLanguageDictionary _message;
        private string _reason;
        private IWorkflowDataContext _workflowDataContext;
        #endregion Private

        #region Constructors
        public ErrorNotificationViewModel(WorkflowErrorNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // The guard runs after the base constructor has already been given the notification,
            // so it only protects the member reads below.
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            Severity = notification.Severity;
            _message = new SoftwareLanguageDictionary(notification.Message);
            _workflowDataContext = workflowDataContext;
            // The identifier is optional; when it is null, TagValueOverride keeps whatever value
            // it already had.
            if (notification.Identifier != null)
            {
                TagValueOverride = notification.Identifier.LocalisedString;
            }
        }
        #endregion Constructors

        #region Presentation Properties

        public string Message
        {
            get
            {
                // The key comes from the calling thread's UI culture, so the same instance returns
                // different text after a culture change.
                var lang = LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture);
                // A language missing from the table yields an empty string instead of a failed
                // dictionary lookup.
                return !_message.ContainsKey(lang) ? string.Empty : _message[lang];
            }
        }

        public override string Reason
        {
            get
            {
                return _reason;
            }

            set 
            { 
                _reason = value;
                // Raising the change lets bound views refresh after the reason is edited.
                RaisePropertyChanged(() => Reason);
            }
        }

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

        public override int Rank
        {
            // The rank depends only on Severity, which is fixed at construction, so it never
            // changes for an instance.
            get { return SeverityToRank(Severity); }
        }

        public ErrorSeverity Severity { get; private set; }

        #endregion

        #region Commands
        public ICommand Accepted
        {
            get 
            { 
                return new DelegateCommand<object>((itemCount) =>
                    {
                        // The detail is marked open before the Accepted action is sent, with no
                        // extra arguments.
                        IsDetailOpen = true;
                        ManageNotification(WorkflowNotificationAction.Accepted, null, null);                            
                    });
            }
        }
        #endregion

        #region Overrides
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e); 
            // Message depends on the UI culture, so bindings must re-read it after a language
            // switch.
            RaisePropertyChanged(() => Message);
        }

        protected override string GetNotificationGroupingKey()
        {
            // The key is the localized text, so it changes with the language, and a message
            // missing in that language gives an empty key.
            return Message;
        }   
        #endregion Overrides
    }
}
