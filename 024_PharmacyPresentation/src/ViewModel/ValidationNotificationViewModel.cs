using System;
using System.Globalization;
using System.Threading;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Workflow validation notification, as the error notification but for a validation the user
    /// accepts to let the workflow run on; its message is held per language.
    /// </summary>
    public class ValidationNotificationViewModel : NotificationBaseViewModel
    {
        #region Private
        private readonly SoftwareLanguageDictionary _message;
        #endregion Private

        #region Constructors
        public ValidationNotificationViewModel(WorkflowValidationNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            Severity = notification.Severity;
            _message = new SoftwareLanguageDictionary(notification.Message);
        }
        #endregion Constructors

        #region Presentation Properties

        /// <summary>
        /// The text in the current UI language; empty when that language has none.
        /// </summary>
        public string Message
        {
            get
            {
                var lang = LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture);
                return !_message.ContainsKey(lang) ? string.Empty : _message[lang];
            }
        }

        public override int Rank
        {
            get { return SeverityToRank(Severity); }
        }

        public ErrorSeverity Severity { get; private set; }

        #endregion

        #region Overrides
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            RaisePropertyChanged(() => Message);
        }

        protected override string GetNotificationGroupingKey()
        {
            // Validations with the same text in the current language group together.
            return Message;
        }
        #endregion Overrides
    }
}
