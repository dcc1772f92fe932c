using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Communications.Interface
{
    /// <summary>
    /// Shows the attachments of a message, and in compose mode lets the user edit them.
    /// </summary>
    public interface IAttachmentDisplayViewModel
        : IContainerViewModel, IValidationNotyfierAware
    {
        /// <summary>
        /// Raised after the user removes attachments so the owner can update the message.
        /// </summary>
        Action OnRemoveAttachments
        {
            get;
            set;
        }
        void SetSecureMailPrescriptions(SecureMailPrescriptions secureMailPrescriptions);
        SecureMailPrescriptions SecureMailPrescriptions { get; }

        void SetAttachments(List<AttachmentDataContract> attachments);

        /// <summary>
        /// The user can add or remove attachments.
        /// </summary>
        bool CanManageAttachments { get; set; }

        /// <summary>
        /// A new attachment has been added by the user.
        /// </summary>
        void AddAttachment();
        /// <summary>
        /// Adds a given attachment without asking the user.
        /// </summary>
        void AddAttachment(AttachmentDataContract newAttachment);

        /// <summary>
        /// Get the attachments from the user to be send by the message to create.
        /// <remarks>The user must filtered attachments that correpond to Rx.</remarks>
        /// </summary>
        List<AttachmentDataContract> FileAttachments { get; }
    }
}
