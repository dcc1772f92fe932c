/*
 * Wraps a workflow notification about a pharmacy link document for the notification list. The
 * message is held per software language and resolved for the current UI culture each time Text is
 * read. Both commands mark the detail as open and dismiss the notification through the base class.
 * Display first publishes an event that opens the Rx data entry popup for the notification's
 * dashboard tile, and does nothing at all when there is no tile.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Input;

using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Model;

using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;

using Microsoft.Practices.Prism.Commands;

namespace Pharmacy.Presentation.ViewModel
{
    public class PharmacyLinkDocumentNotificationViewModel : NotificationBaseViewModel
    {
        private readonly SoftwareLanguageDictionary _message;

        private readonly RxDataEntryDashboardTileDataContract _rxDataEntryDashboardTile;
  

        public PharmacyLinkDocumentNotificationViewModel(WorkflowPharmacyLinkDocumentNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification, moduleWorkflowProxy, workflowDataContext)
        {
            // The base constructor has already received the notification by the time this check
            // runs.
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            _message = new SoftwareLanguageDictionary(notification.Text);
            _rxDataEntryDashboardTile = notification.RxDataEntryDashboardTile;
        }


        public override int Rank { get { return 100; } }

        public string Text
        {
            get
            {
                // A language with no entry yields an empty string rather than a failed dictionary
                // lookup.
                var language = LanguageHelper.ConvertToSoftwareLanguage(Thread.CurrentThread.CurrentUICulture);
                if (!_message.ContainsKey(language))
                {
                    return string.Empty;
                }

                return _message[language];
            }
        }

        public ICommand Display
        {
            get
            {
                // A new command object is created on every read of this property.
                return new DelegateCommand<object>(o =>
                {
                    // Without a tile the command returns at once, so the detail flag and the
                    // dismissal below are skipped too.
                    if (_rxDataEntryDashboardTile == null) return;
                    ShowShellRibbonMenuSmartPopupEvent showShellRibbonMenuSmartPopupEvent =
                        new ShowShellRibbonMenuSmartPopupEventWithData<RxDataEntryDashboardTilePopupAdditionalData>
                        {
                            Show = true,
                            SmartPopupType = ShellRibbonMenuSmartPopupType.RxDataEntry,
                            AdditionalData = new RxDataEntryDashboardTilePopupAdditionalData(_rxDataEntryDashboardTile)
                        };
                    EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
                    IsDetailOpen = true;
                    // The notification is recorded as dismissed even though its popup has just
                    // been opened.
                    ManageNotification(action: WorkflowNotificationAction.Dismissed);
                });
            }
        }

        public ICommand Accepted
        {
            get
            {
                // Same bookkeeping as Display, but no popup event is published and no tile is
                // needed.
                return new DelegateCommand<object>(o =>
                {
                   
                    IsDetailOpen = true;
                    ManageNotification(action: WorkflowNotificationAction.Dismissed);
                });
            }
        }


        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            // Text depends on the UI culture but has no setter, so bindings are told explicitly to
            // read it again.
            RaisePropertyChanged(() => Text);
        }

        protected override string GetNotificationGroupingKey()
        {
            // Grouping follows the text in the current language, so notifications whose message
            // lacks that language all share the empty key.
            return Text;
        }
    }
}
