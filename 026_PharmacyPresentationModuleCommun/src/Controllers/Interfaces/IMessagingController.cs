/*
 * Contract for the client gateway to the messaging back end. It covers mail folders and messages,
 * address book contacts, health provider search and favorites, patient lookup, devices and fax
 * settings, report upload, open work orders, and task items with attached images. Some operations
 * return their response directly and block the caller until it arrives. Others take a callback and
 * deliver their result through it instead. Both health provider searches and the open work order
 * query have a matching cancel method. AddressBookController calls the three address book methods
 * from background tasks.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using SecureMail = Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Report;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.AddressBook;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Communications.Models;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Communications.Controllers.Interfaces
{
    public interface IMessagingController
    {
        GetFolderMessagesResponse GetFolderMessages(string folderName);
        /// <summary>
        /// Callback overload of the call above: the response is passed to the callback instead of
        /// being returned.
        /// </summary>
        void GetFolderMessages(string folderName, Action<GetFolderMessagesResponse> callback);

        GetFolderMessagesResponse GetPatientMessages(Guid patientUniqueId);
        /// <summary>
        /// Reads one page of a folder: numberOfMessages messages beginning at position start.
        /// </summary>
        GetFolderMessagesResponse GetMessages(string folderName, long start, int numberOfMessages);
        GetMessageResponse GetMessage(string folderName, long messageUid);
        /// <summary>
        /// Callback form of DeleteMessage; RecoverMessagesAsync takes the same kind of uid list.
        /// </summary>
        void DeleteMessageAsync(List<long> messageUids, Action<DeleteMessageResponse> callback);
        void RecoverMessagesAsync(List<long> messageUids, Action<RecoverMessagesResponse> callback);
        DeleteMessageResponse DeleteMessage(List<long> messageUids);
        void ClearFolder(string folderName, Action<ClearFolderResponse> callback);
        GetFoldersResponse GetFolders();
        MoveMessageResponse MoveMessage(string srcFolder, IList<long> messageUids, string dstFolder);
        /// <summary>
        /// The two reply arguments name the uid and mailbox of the message being answered.
        /// </summary>
        SendMessageResponse SendMessage(MailMessageDataContract message, long replyOriginalMessageUid, string replyOriginalMailbox);
        StoreMessageResponse StoreMessage(string folder, MessageFlags flags, MailMessageDataContract message);
        GetAttachmentResponse GetAttachment(string folderName, long messageUid, long attachmentId);
        AddMessageFlagsResponse AddMessageFlags(string folderName, List<long> messageUids, SecureMail.MessageFlags flags);
        /// <summary>
        /// patientUniqueId is nullable, and the patient name travels with it to the server.
        /// </summary>
        void UpdatePatientLink(List<long> messageUids, Guid? patientUniqueId, string patientName);

        DataContractBase AddAddressBookContact(AddressBookContactDataContract addressBookContactDataContract);

        DataContractBase UpdateAddressBookContact(AddressBookContactDataContract addressBookContactDataContract);

        /// <summary>
        /// Unlike the add and update calls, this returns nothing, so callers cannot inspect a
        /// result.
        /// </summary>
        void DeleteAddressBookContact(AddressBookContactDataContract addressBookContactDataContract);

        AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract request);

        /// <summary>
        /// Results come through the callback; startSearching is a separate action handed in
        /// together with the direct flag.
        /// </summary>
        void SearchHealthProvider(SearchCriteriaDataContract searchCriteriaDataContract, Action<TorsaTroSearchHealthProviderResponseDataContract> callback, bool direct, Action startSearching);

        /// <summary>
        /// Pairs with SearchHealthProvider.
        /// </summary>
        void CancelSearchHealthProvider();

        /// <summary>
        /// Same shape as SearchHealthProvider but returns address book contacts; isFilterByUsername
        /// is an extra switch passed to the search.
        /// </summary>
        void SearchPersonalHealthProvider(SearchCriteriaDataContract searchCriteriaDataContract, Action<List<AddressBookContactDataContract>> callback, bool direct, Action startSearching, bool isFilterByUsername);

        void CancelSearchPersonalHealthProvider();

        ProfessionalTypeDataContract[] ReadAllProfessionalTypes();

        /// <summary>
        /// Favorites are keyed by the pair gabOid and cdmUniqueId; RemoveFromFavorites takes the
        /// same pair.
        /// </summary>
        TorsaTroResponseBase AddToFavorites(string gabOid, Guid cdmUniqueId);

        TorsaTroResponseBase RemoveFromFavorites(string gabOid, Guid cdmUniqueId);

        void ListFavorites(Action<TorsaTroSearchHealthProviderResponseDataContract> callback, Action startSearching);

        DeviceDataContract ReadDevice(Guid deviceUniqueId);
        void FaxConfiguration(Infrastructure.DataContract.Messaging.Fax.ConfigurationFaxDataContract dataContract, Action<MessagingResponseBase> callback);

        FileUploadMessageContractResponse UploadReport(FileUploadMessageContract report);

        void GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request, Action<List<WorkOrderDataContract>> callback);

        /// <summary>
        /// Pairs with GetOpenWorkOrders.
        /// </summary>
        void CancelGetOpenWorkOrders();

        PatientDataContract GetFullProfile(PatientGetFullProfileRequest request);

        Guid CreateOrUpdatePatientTaskItem(TaskItemDataContract taskItem);

        Guid CreateRxDataEntryTaskItem(CreateRxDataEntryTaskItemRequestDataContract request);

        void AttachTaskItemImages(TaskItemAttachedImagesDataContract taskItemAttachedImages);

        /// <summary>
        /// The callback receives no arguments, so it only signals that the update has finished.
        /// </summary>
        void UpdateValuesFromMailMessageAsync(MessageAbstract selectedMessage, MailMessageDataContract message, Action callback);

        void AttachImageToMultiplePrescriptions(PrescriptionAttachedImagesDataContractList dataContract);
    }
}
