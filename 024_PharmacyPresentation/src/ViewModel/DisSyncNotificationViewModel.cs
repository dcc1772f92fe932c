using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using DisSyncNotificationViewModel_Resources = Pharmacy.Presentation.ViewModel.Resources.DisSyncNotificationViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Notification showing whether the patient profile is in sync with the DIS, with an action to
    /// start a sync when it is not.
    /// </summary>
    public class DisSyncNotificationViewModel : NotificationBaseViewModel
    {
        // Store the workflow data context to access workflow information
        private IWorkflowDataContext _workflowDataContext;

        #region Private

        private bool IsSynchronized { get; set; }

        #endregion Private

        #region Constructors

        public DisSyncNotificationViewModel(WorkflowDisSyncNotificationDataContract notification, IModuleWorkflowProxy moduleWorkflowProxy, IWorkflowDataContext workflowDataContext)
            : base(notification,  moduleWorkflowProxy, workflowDataContext)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification");
            }

            IsSynchronized = notification.IsSynchronized;
            // Sync state and severity are read once from the notification here; later changes to
            // the data contract are not reflected.
            Severity = IsSynchronized ? SyncSeverity.ProfileSynchronized : SyncSeverity.ProfileNotSynchronized;
            // Store the workflow data context for accessing workflow properties
            _workflowDataContext = workflowDataContext;

            // Subscribe to events for dynamic property notifications
            EventManager.Subscribe<ProviderStatusRefreshEvent>(OnProviderStatusRefreshEvent);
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

        public bool IsManageable
        {
            get
            {
                // Only an unsynchronized profile offers the sync action; once synchronized there
                // is nothing to manage.
                return !IsSynchronized;
            }
        }

        public SyncSeverity Severity { get; private set; }

        public override int Rank
        {
            // Rank follows Severity, so a Warning (unsynchronized) ranks differently from a
            // Success.
            get { return SeverityToRank(Severity); }
        }

        public string Message
        {
            get
            {
                // Empty when synchronized; otherwise the resource text in the current UI culture.
                return IsSynchronized ? string.Empty : DisSyncNotificationViewModel_Resources.ProfileNotSynchronized;
            }
        }

        public string ErrorMessage
        {
            get { return string.Empty; }
        }

        #endregion

        #region Commands
        
        /// <summary>
        /// Command to synchronize patient information with the DIS
        /// </summary>
        public ICommand SynchronizePatientCommand
        {
            get
            {
                return new DelegateCommand<object>((o) =>
                {
                    // Published to the master workflow instance id as key, so only listeners for
                    // that workflow start the patient sync.
                    EventManager.PublishToKeyIdentifier<PatientSyncDisEvent>(new PatientSyncDisEvent(){StartPatientSynchronize = true}, Notification.MasterWorkflowInstanceId);                 
                    return;
                });
            }
        }
        #endregion

        #region Overrides
        public override void OnLanguageChanged(CultureInfo e)
        {
            base.OnLanguageChanged(e);
            // Message is a resource lookup in the current culture, so bindings must re-read it
            // after a language change.
            this.RaisePropertyChanged(() => Message);
        }

        protected override string GetNotificationGroupingKey()
        {
            // Every unsynchronized notification shares the same text and so the same key within a
            // language; synchronized ones all share the empty key.
            return Message;
        }

        #endregion Overrides

        #region Private Methods

        /// <summary>
        /// Handles provider status refresh events to trigger property change notifications.
        /// </summary>
        /// <param name="e">The event data</param>
        private void OnProviderStatusRefreshEvent(ProviderStatusRefreshEvent e)
        {
            // IsDisSystemOnline has no backing field and reads configuration on each get, so the
            // binding is told to re-read it when provider status refreshes.
            this.RaisePropertyChanged(() => IsDisSystemOnline);
        }

        /// <summary>
        /// Gets a value indicating whether the DIS system is online.
        /// Returns false if the DIS system is offline and DIS is activated for any province.
        /// </summary>
        public bool IsDisSystemOnline
        {
            get
            {
                // If DIS is not activated for any province, the system is reported online so no
                // offline state is shown.
                if (!ApplicationContext.IsDisProvinceActivated<EnumCanadaProvince>(EnumCanadaProvince.CanadaWide))
                    return true;

                return  !ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisSystemOffline);
            }
        }
        #endregion Private Methods
    }
}
