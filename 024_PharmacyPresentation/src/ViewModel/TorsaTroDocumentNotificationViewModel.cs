/*
 * Wraps a workflow notification that carries a multilingual text and a document, and shows the
 * text for the current UI language. Display publishes a smart-popup event to preview the document,
 * while Accepted does not. Both mark the detail as open and ask the workflow to remove the
 * notification. The text also serves as the grouping key, so the key follows the current language.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Input;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.ViewModel
{
    public class TorsaTroDocumentNotificationViewModel : NotificationBaseViewModel
    {
        private readonly SoftwareLanguageDictionary _message;
        private readonly TorsaTroDocumentDataContract _document;

        #region Constructor

        /// <summary>
        /// The null check runs after the base constructor has already been given the notification.
        /// </summary>
        public TorsaTroDocumentNotificationViewModel(WorkflowTorsaTroDocumentNotificationDataContract notification,
            IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            _message = new SoftwareLanguageDictionary(notification.Text);
            _document = notification.Document;
        }

        #endregion

        #region Methods and Properties

        /// <summary>
        /// Every notification of this kind has the same fixed rank.
        /// </summary>
        public override int Rank
        {
            get { return 100; }
        }

        #region Text

        public string Text
        {
            get
            {
                // Maps the current UI culture to a software language and looks it up in the
                // message dictionary. A language with no entry yields an empty string rather than
                // an exception.
                var cultureLanguage = LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture);

                return !_message.ContainsKey(cultureLanguage)
                    ? string.Empty
                    : _message[cultureLanguage];
            }
        }

        #endregion

        #region Display

        /// <summary>
        /// A new command is built on every read, and its lambda ignores the parameter.
        /// </summary>
        public ICommand Display
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<TorsaTroPreviewDocumentDataContract>
                    {
                        Show = true,
                        SmartPopupType = ShellRibbonMenuSmartPopupType.PreviewDocument,
                        AdditionalData = new TorsaTroPreviewDocumentDataContract { Document = _document }
                    };

                    EventManager.Publish(smartPopupEvent);

                    IsDetailOpen = true;

                    // The notification is removed only after the preview event has been published
                    // and IsDetailOpen has been set.
                    ManageNotification(WorkflowNotificationAction.Remove, null, null);
                });
            }
        }

        #endregion

        #region Accepted

        public ICommand Accepted
        {
            get
            {
                return new DelegateCommand<object>(o =>
                {
                    IsDetailOpen = true;

                    ManageNotification(WorkflowNotificationAction.Remove, null, null);
                });
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Text is computed from the current culture, so the view must be told to re-read it after
        /// a language switch.
        /// </summary>
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);

            RaisePropertyChanged(() => Text);
        }

        /// <summary>
        /// Notifications whose text is equal in the current language share a group key, and all
        /// notifications without text for that language share one key.
        /// </summary>
        protected override string GetNotificationGroupingKey()
        {
            return Text;
        }

        #endregion

        #endregion
    }
}
