using Pharmacy.DataContract.AddressBook;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.Fax;
using System;
using System.Collections.Generic;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IMessagingServiceSimpleClient
    {
        /// <summary>
        /// Adds the address book contact.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Guid AddAddressBookContact(AddressBookContactDataContract request);

        /// <summary>
        /// Adds the message flags.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        AddMessageFlagsResponse AddMessageFlags(AddMessageFlagsRequest request);

        /// <summary>
        /// Clears the specified folder.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        ClearFolderResponse ClearFolder(ClearFolderRequest request);

        /// <summary>
        /// Creates the fax configuration.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        MessagingResponseBase CreateFaxConfiguration(ConfigurationFaxDataContract request);

        /// <summary>
        /// Deletes the address book contact.
        /// </summary>
        /// <param name="request">The request.</param>
        void DeleteAddressBookContact(AddressBookContactDataContract request);

        /// <summary>
        /// Deletes the message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        DeleteMessageResponse DeleteMessage(DeleteMessageRequest request);

        /// <summary>
        /// Gets the address book contacts.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        List<AddressBookContactDataContract> GetAddressBookContacts(GetAddressBookContactsDataContract request);

        /// <summary>
        /// Gets the folders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        GetFoldersResponse GetFolders(GetFoldersRequest request);

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        GetMessageResponse GetMessage(GetMessageRequest request);

        /// <summary>
        /// Gets the messages.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        GetFolderMessagesResponse GetMessages(GetMessagesRequest request);

        /// <summary>
        /// Gets the pending messages.
        /// </summary>
        /// <returns>List of messages</returns>
        IEnumerable<GetMessageResponse> GetPendingMessages();

        /// <summary>
        /// Gets the unread messages count.
        /// </summary>
        /// <returns></returns>
        GetUnreadMessagesTotalCountResponseDataContract GetUnreadMessagesTotalCount();

        /// <summary>
        /// Moves the message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        MoveMessageResponse MoveMessage(MoveMessageRequest request);

        /// <summary>
        /// Publish notification to refresh the Inbox data binding
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        PublishNotificationResponse PublishNotification(PublishNotificationRequest request);

        /// <summary>
        /// Undo message deletion
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        RecoverMessagesResponse RecoverMessages(RecoverMessagesRequest request);

        /// <summary>
        /// Updates the address book contact.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Guid UpdateAddressBookContact(AddressBookContactDataContract request);

        /// <summary>
        /// Updates the fax external identifier.
        /// </summary>
        /// <param name="request">The request.</param>
        void UpdateFaxExternalId(UpdateFaxExternalIdRequest request);

        /// <summary>
        /// Updates the fax status.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        UpdateFaxStatusResponse UpdateFaxStatus(UpdateFaxStatusRequest request);

        /// <summary>
        /// Updates the patient link.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        MessagingResponseBase UpdatePatientLink(UpdatePatientLinkRequest request);
    }
}
