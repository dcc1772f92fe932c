/*
 * Contract for the message composition view model. It holds the secure mail data, the attachments
 * and the selected token, and tracks whether the user changed the message. It builds the outgoing
 * MailMessageDataContract, with a flag telling it whether that message is for a draft.
 */
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.DataContract.Prescription;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System.Collections.ObjectModel;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    /// <summary>
    /// This interface is used to handle the ComposeMessage View
    /// </summary>
    public interface IComposeMessageViewModel : IContainerViewModel
    {
        #region PERMISSIONS
        #endregion

        #region PROPERTIES    
        SecureMailData SecureMailData { get; set; }
        bool HasUserChangedMessage { get; }
        string SelectedToken { get; set; }
        ObservableCollection<AttachmentDataContract> Attachments { get; set; }
        /// <summary>
        /// Read-only here. The state type is nested in the concrete ComposeMessageViewModel, so
        /// this contract depends on that class.
        /// </summary>
        ComposeMessageViewModel.ComposeState CurrentState { get; }
        IMessagingErrorViewModel MessagingErrorViewModel { get; }

        #endregion
        void TriggerActivated();
        MailMessageDataContract GetMailMessage(bool forDraft);
    }
}
