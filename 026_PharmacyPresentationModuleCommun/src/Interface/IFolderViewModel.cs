/*
 * Contract for a single mail folder view model. It holds the folder's messages, a filtered copy of
 * them and the current selection, and filters by message type, patient link type and
 * MessageFilter. It can select, delete, recover or mark the selected messages as read or unread.
 * AutoSelection and IsInternalSelection are flags that callers set around selection changes.
 * PropertyChanged lets views and owners react to changes in these values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.Utils;
using System.ComponentModel;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    public interface IFolderViewModel
        : IContainerViewModel, IValidationNotyfierAware
    {
        string FolderName { get; set; }
        string AccountName { get; set; }
        IMessagingErrorViewModel MessagingErrorViewModel { get; set; }
        MessageAbstract SelectedMessage { get; set; }
        ObservableCollection<MessageAbstract> Messages { get; set; }

        ObservableCollection<MessageAbstract> FilteredMessages { get; set; }
        /// <summary>
        /// Read-only; callers cannot set the count directly.
        /// </summary>
        int UnreadCount { get; }
        IEnumerable<MessageAbstract> SelectedMessages { get; }
        void AddFilteredMessageDirectly(List<MessageAbstract> newMessages);
        void DeselectAllMessages();
        void SelectAllMessages();
        void DeleteMessages();
        void RecoverMessages();
        bool HasSelection();
        bool CanEmptyTrash();
        bool AutoSelection { get; set; }
        bool IsInternalSelection { get; set; }
        /// <summary>
        /// The mode type is nested in the concrete FolderViewModel, which ties this contract to
        /// that class.
        /// </summary>
        FolderViewModel.ActiveMessageModeType ActiveMessageMode { get; }
        MessageFilter.MessageFilterEnum MessageFilter { get; set; }
        event PropertyChangedEventHandler PropertyChanged;
        ICommand SearchCancelCommand { get; }
        bool IsOpen { get; set; }
        void FilterMessagesByType();

        bool IsShowingPatientMessages { get; set; }

        MessageAbstract.MessageType SelectedMessageType { get; set; }

        MessageAbstract.PatientLinkType SelectedPatientLinkType { get; set; }

        /// <summary>
        /// Returns a flag and writes its output into the list passed by ref. C# requires that
        /// variable to be assigned before the call.
        /// </summary>
        bool FilterMessages(List<MessageAbstract> messages, ref List<MessageAbstract> filteredMessages);

        void MarkSelectedAsRead(bool isRead);
    }
}
