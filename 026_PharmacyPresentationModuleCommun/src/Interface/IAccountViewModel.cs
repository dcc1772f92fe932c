/*
 * Contract for a mail account view model that owns its folder list and the collaborators it works
 * with: messaging controller, error view model and notification client. Callers supply delegates
 * for reacting to folder updates and added folders, and for reading the selected folder's name and
 * message type. Load reports success as a bool. InsertFolderInOrder adds a folder by name and
 * account name.
 */
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Models;
using System;
using System.Collections.ObjectModel;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    public interface IAccountViewModel
        : IContainerViewModel, IValidationNotyfierAware
    {
        IMessagingController MessagingController { get; set; }
        IMessagingErrorViewModel MessagingErrorViewModel { get; set; }
        IMessagingNotificationClient NotificationClient { get; set; }
        Action<Infrastructure.DataContract.Messaging.NotificationDataContract.UpdateFolderDataContract> UpdateFolderAction { get; set; }
        Action FolderAdded { get; set; }
        string CurrentEmailAddress { get; set; }
        Func<String> SelectedFolderNameCallback { get; set; }
        Func<MessageAbstract.MessageType> MessageTypeSelectedFolderCallback { get; set; }

        bool Load();
        ObservableCollection<IFolderViewModel> Folders { get; }
        void InsertFolderInOrder(string name, string accountName);

        bool IsShowingPatientMessages { get; set; }
    }
}
