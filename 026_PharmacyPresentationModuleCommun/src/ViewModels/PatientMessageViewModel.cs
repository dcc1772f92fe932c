/*
 * Backs the message list shown inside a patient file, reusing the shared message screen with a
 * message-type filter added on top. Choosing a type in FilteredFaxType pushes it to the selected
 * folder, refilters that folder and selects its first remaining message. FaxTypeList is built
 * lazily and dropped on a language change, so it is rebuilt with fresh items while the current
 * filter is reapplied. A normal navigation resets the filter to All without touching the folder.
 */
using Infrastructure.Common.Context;
using Pharmacy.Presentation.Composite.Interface;
using Pharmacy.Presentation.Helpers;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.Views;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class PatientMessageViewModel : MessageViewModel
    {
        /// <summary>
        /// Backing field for the type filter; RequestNavigate writes it directly so that the reset
        /// skips the folder refiltering in the setter.
        /// </summary>
        private MessageAbstract.MessageType _filteredFaxType;

        private ObservableConcurrentCollection<EnumViewModel<MessageAbstract.MessageType>> _faxTypeList;

        /// <summary>
        /// These three properties expose the base commands under patient-file names, which are what
        /// the PatientMessages context registration sees.
        /// </summary>
        public System.Windows.Input.ICommand MessagesDeleteInPatientFileCommand { get { return DeleteMessageCommand; } }
        public System.Windows.Input.ICommand MessagesRemovePatientLinkInPatientFileCommand { get { return RemovePatientLinkCommand; } }
        public System.Windows.Input.ICommand MessagesApplyActionOnFaxInPatientFileCommand { get { return ApplyActionOnFaxCommand; } }

        public PatientMessageViewModel(IInputContextSensitive inputContextSensitive, IUserContextSensitive userContextSensitive, Func<IMessagingController> messagingControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IMessagingNotificationClient> notificationClientFactory, Func<IFaxingWorkflowProxy> faxingWorkflowProxyFactory)
            : base(inputContextSensitive, userContextSensitive, messagingControllerFactory, workflowClientControllerFactory, notificationClientFactory, faxingWorkflowProxyFactory)
        {
            // InitCommands runs before RegisterCommands, so the base commands that the aliases
            // forward to are already set when this instance is registered.
            InitCommands();
            LoadConfiguration();
            this.RegisterCommands(this, ButtonCommandContext.PatientMessages);
        }
        public override bool IsShowingPatientMessages { get { return true; } }

        public override void OnLanguageChange(CultureInfo e)
        {
            base.OnLanguageChange(e);

            // The folder is flagged as internal selection while the list is rebuilt and the filter
            // reapplied, and the flag is cleared afterwards.
            if (SelectedFolder != null)
                SelectedFolder.IsInternalSelection = true;

            var selectedModality = FilteredFaxType;
            // Clearing the cache makes the FaxTypeList getter build a new collection on its next
            // read.
            _faxTypeList = null;
            RaisePropertyChanged(() => FaxTypeList);

            // Reassigning the saved value runs the full setter again, which refilters the folder
            // and reselects its first message.
            FilteredFaxType = selectedModality;

            if (SelectedFolder != null)
                SelectedFolder.IsInternalSelection = false;
        }

        public MessageAbstract.MessageType FilteredFaxType
        {
            get { return _filteredFaxType; }
            set
            {
                // There is no equality check, so setting the same value still raises the change
                // and refilters.
                _filteredFaxType = value;
                RaisePropertyChanged(() => FilteredFaxType);

                if (SelectedFolder != null)
                {
                    SelectedFolder.SelectedMessageType = value;
                    SelectedFolder.FilterMessagesByType();

                    // An empty filter result leaves the previous SelectedMessage as it is.
                    if (SelectedFolder.FilteredMessages != null && SelectedFolder.FilteredMessages.Any())
                        SelectedFolder.SelectedMessage = SelectedFolder.FilteredMessages.FirstOrDefault();
                }
            }
        }       
        public ObservableConcurrentCollection<EnumViewModel<MessageAbstract.MessageType>>
        FaxTypeList
        {
            get
            {
                // The list holds every MessageType value except Draft, and it is created once and
                // cached until a language change clears it.
                return _faxTypeList ?? (_faxTypeList
                = new ObservableConcurrentCollection<EnumViewModel<MessageAbstract.MessageType>>
                (EnumViewModel<MessageAbstract.MessageType>
                .GetItems(EnumHelper<MessageAbstract.MessageType>.GetValues()).Where(i => i.Value != MessageAbstract.MessageType.Draft)));
            }
        }

        public override Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult RequestNavigate(ViewModelService.Navigation.NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only a Normal request resets the filter to All; every other request type keeps the
            // current filter.
            if (requestType == NavigationRequestType.Normal)
            {
                _filteredFaxType = MessageAbstract.MessageType.All;
                RaisePropertyChanged(() => FilteredFaxType);
            }
            return base.RequestNavigate(requestType, parameterCollection);
        }
    }
}
