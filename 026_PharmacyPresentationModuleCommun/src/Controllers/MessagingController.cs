using Infrastructure.Client.Security;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.Fax;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract.AddressBook;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Module.Communications.Controllers
{
    /// <summary>
    /// Hands the mail, fax, contact and patient operations of the communications screens on to the
    /// service clients; the callback forms run in the background and report on the UI thread.
    /// </summary>
    public class MessagingController : IMessagingController
    {
        #region Fields

        private readonly Func<IMessagingServiceSimpleClient> _messagingClientFactory;
        private readonly Func<IMessagingStreamServiceSimpleClient> _messagingStreamClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        private readonly Func<ITorsaTroServiceSimpleClient> _torsaTroClientFactory;
        private readonly Func<ICdmServiceSimpleClient> _cdmClientFactory;
        private readonly Func<IFileServiceSimpleClient> _fileClientFactory;
        private readonly Func<ITransactionServiceSimpleClient> _transactionClientFactory;
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;
        private readonly Func<IUserContextManager> _userContextManagerFactory;

        private static readonly List<SearchController> SearchControllers = SearchController.InitList(3);
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "MessagingController.Messages", "MessagingController.Configuration", "MessagingController.MessageValues");

        #endregion

        #region Constructors

        public MessagingController(Func<IMessagingServiceSimpleClient> messagingClientFactory,
            Func<IMessagingStreamServiceSimpleClient> messagingStreamClientFactory,
            Func<IPatientServiceSimpleClient> patientClientFactory,
            Func<ITorsaTroServiceSimpleClient> torsaTroClientFactory,
            Func<ICdmServiceSimpleClient> cdmClientFactory,
            Func<IFileServiceSimpleClient> fileClientFactory,
            Func<ITransactionServiceSimpleClient> transactionClientFactory,
            Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory,
            Func<IUserContextManager> userContextManagerFactory)
        {
            _messagingClientFactory = messagingClientFactory;
            _messagingStreamClientFactory = messagingStreamClientFactory;
            _patientClientFactory = patientClientFactory;
            _torsaTroClientFactory = torsaTroClientFactory;
            _cdmClientFactory = cdmClientFactory;
            _fileClientFactory = fileClientFactory;
            _transactionClientFactory = transactionClientFactory;
            _prescriptionClientFactory = prescriptionClientFactory;
            _userContextManagerFactory = userContextManagerFactory;
        }

        #endregion

        #region Messages

        public GetFolderMessagesResponse GetFolderMessages(string folderName)
        {
            return _messagingClientFactory().GetMessages(new GetMessagesRequest { FolderName = folderName });
        }

        public void GetFolderMessages(string folderName, Action<GetFolderMessagesResponse> callback)
        {
            QueueableControllers[0].Enqueue(folderName, GetFolderMessages, callback);
        }

        public GetFolderMessagesResponse GetPatientMessages(Guid patientUniqueId)
        {
            return _messagingClientFactory().GetMessages(new GetMessagesRequest { PatientUniqueId = patientUniqueId });
        }

        public GetFolderMessagesResponse GetMessages(string folderName, long start, int numberOfMessages)
        {
            return _messagingClientFactory().GetMessages(new GetMessagesRequest { FolderName = folderName, Start = start, NumberOfMessages = numberOfMessages });
        }

        public GetMessageResponse GetMessage(string folderName, long messageUid)
        {
            return _messagingClientFactory().GetMessage(new GetMessageRequest { Folder = folderName, MessageUid = messageUid });
        }

        public void DeleteMessageAsync(List<long> messageUids, Action<DeleteMessageResponse> callback)
        {
            QueueableControllers[0].Enqueue(messageUids, DeleteMessage, callback);
        }

        public void RecoverMessagesAsync(List<long> messageUids, Action<RecoverMessagesResponse> callback)
        {
            QueueableControllers[0].Enqueue(messageUids, RecoverMessages, callback);
        }

        public DeleteMessageResponse DeleteMessage(List<long> messageUids)
        {
            return _messagingClientFactory().DeleteMessage(new DeleteMessageRequest { MessageIds = messageUids.ToArray() });
        }

        public void ClearFolder(string folderName, Action<ClearFolderResponse> callback)
        {
            QueueableControllers[0].Enqueue(folderName, name => _messagingClientFactory().ClearFolder(new ClearFolderRequest { FolderName = name }), callback);
        }

        public GetFoldersResponse GetFolders()
        {
            return _messagingClientFactory().GetFolders(new GetFoldersRequest());
        }

        public MoveMessageResponse MoveMessage(string srcFolder, IList<long> messageUids, string dstFolder)
        {
            return _messagingClientFactory().MoveMessage(new MoveMessageRequest { SrcFolder = srcFolder, MessageUids = messageUids.ToList(), DstFolder = dstFolder });
        }

        public SendMessageResponse SendMessage(MailMessageDataContract message, long replyOriginalMessageUid, string replyOriginalMailbox)
        {
            return _messagingStreamClientFactory().SendMessage(new SendMessageRequest { Message = message, ReplyOriginalMessageUid = replyOriginalMessageUid, ReplyOriginalMailbox = replyOriginalMailbox });
        }

        public StoreMessageResponse StoreMessage(string folder, MessageFlags flags, MailMessageDataContract message)
        {
            return _messagingStreamClientFactory().StoreMessage(new StoreMessageRequest { Folder = folder, Flags = flags, Message = message });
        }

        public GetAttachmentResponse GetAttachment(string folderName, long messageUid, long attachmentId)
        {
            return _messagingStreamClientFactory().GetAttachment(new GetAttachmentRequest { FolderName = folderName, MessageUid = messageUid, AttachmentId = attachmentId });
        }

        public AddMessageFlagsResponse AddMessageFlags(string folderName, List<long> messageUids, MessageFlags flags)
        {
            return _messagingClientFactory().AddMessageFlags(new AddMessageFlagsRequest { Folder = folderName, MessageUids = messageUids, Flags = flags });
        }

        public void UpdatePatientLink(List<long> messageUids, Guid? patientUniqueId, string patientName)
        {
            _messagingClientFactory().UpdatePatientLink(new UpdatePatientLinkRequest { MessageIds = messageUids, PatientUniqueId = patientUniqueId, PatientName = patientName });
        }

        /// <summary>
        /// Fills the message from the mail read in the background, then calls back on the UI thread.
        /// </summary>
        public void UpdateValuesFromMailMessageAsync(MessageAbstract selectedMessage, MailMessageDataContract message, Action callback)
        {
            QueueableControllers[2].Enqueue(() => selectedMessage.UpdateValuesFromMailMessage(message), callback);
        }

        private RecoverMessagesResponse RecoverMessages(List<long> messageUids)
        {
            return _messagingClientFactory().RecoverMessages(new RecoverMessagesRequest { MessageIds = messageUids.ToArray() });
        }

        #endregion

        #region Address book and health providers

        /// <summary>
        /// Adds the contact and returns it with the unique id the server gave it.
        /// </summary>
        public DataContractBase AddAddressBookContact(AddressBookContactDataContract addressBookContactDataContract)
        {
            addressBookContactDataContract.UniqueId = _messagingClientFactory().AddAddressBookContact(addressBookContactDataContract);
            return addressBookContactDataContract;
        }

        public DataContractBase UpdateAddressBookContact(AddressBookContactDataContract addressBookContactDataContract)
        {
            addressBookContactDataContract.UniqueId = _messagingClientFactory().UpdateAddressBookContact(addressBookContactDataContract);
            return addressBookContactDataContract;
        }

        public void DeleteAddressBookContact(AddressBookContactDataContract addressBookContactDataContract)
        {
            _messagingClientFactory().DeleteAddressBookContact(addressBookContactDataContract);
        }

        public AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract request)
        {
            return _patientClientFactory().SearchPatient(request);
        }

        public void SearchHealthProvider(SearchCriteriaDataContract searchCriteriaDataContract, Action<TorsaTroSearchHealthProviderResponseDataContract> callback, bool direct, Action startSearching)
        {
            SearchControllers[0].Search(searchCriteriaDataContract, criteria =>
            {
                startSearching();
                return _torsaTroClientFactory().SearchHealthProvider(new TorsaTroSearchHealthProviderDataContract { SearchText = criteria.Keywords });
            }, callback, direct);
        }

        public void CancelSearchHealthProvider()
        {
            SearchControllers[0].Cancel();
        }

        public void SearchPersonalHealthProvider(SearchCriteriaDataContract searchCriteriaDataContract, Action<List<AddressBookContactDataContract>> callback, bool direct, Action startSearching, bool isFilterByUsername)
        {
            SearchControllers[1].Search(searchCriteriaDataContract, criteria =>
            {
                startSearching();
                return _messagingClientFactory().GetAddressBookContacts(new GetAddressBookContactsDataContract
                {
                    Username = _userContextManagerFactory().Current.UserName,
                    Keyword = criteria.Keywords,
                    IsFilterByUsername = isFilterByUsername
                });
            }, callback, direct);
        }

        public void CancelSearchPersonalHealthProvider()
        {
            SearchControllers[1].Cancel();
        }

        public ProfessionalTypeDataContract[] ReadAllProfessionalTypes()
        {
            return _cdmClientFactory().ReadAllProfessionalTypes();
        }

        public TorsaTroResponseBase AddToFavorites(string gabOid, Guid cdmUniqueId)
        {
            return _torsaTroClientFactory().AddToFavorites(new TorsaTroFavoriteDataContract { GabOid = gabOid, CdmUniqueId = cdmUniqueId });
        }

        public TorsaTroResponseBase RemoveFromFavorites(string gabOid, Guid cdmUniqueId)
        {
            return _torsaTroClientFactory().RemoveFromFavorites(new TorsaTroFavoriteDataContract { GabOid = gabOid, CdmUniqueId = cdmUniqueId });
        }

        public void ListFavorites(Action<TorsaTroSearchHealthProviderResponseDataContract> callback, Action startSearching)
        {
            SearchControllers[0].Search(string.Empty, _ =>
            {
                startSearching();
                return _torsaTroClientFactory().ListFavorites();
            }, callback, true);
        }

        #endregion

        #region Fax account, reports, work orders and patients

        public DeviceDataContract ReadDevice(Guid deviceUniqueId)
        {
            return _cdmClientFactory().ReadDevice(deviceUniqueId);
        }

        public void FaxConfiguration(ConfigurationFaxDataContract dataContract, Action<MessagingResponseBase> callback)
        {
            QueueableControllers[1].Enqueue(dataContract, configuration => _messagingClientFactory().CreateFaxConfiguration(configuration), callback);
        }

        public FileUploadMessageContractResponse UploadReport(FileUploadMessageContract report)
        {
            return _fileClientFactory().Upload(report);
        }

        public void GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request, Action<List<WorkOrderDataContract>> callback)
        {
            SearchControllers[2].Search(request, r => _transactionClientFactory().GetOpenWorkOrders(r), callback, true);
        }

        public void CancelGetOpenWorkOrders()
        {
            SearchControllers[2].Cancel();
        }

        public PatientDataContract GetFullProfile(PatientGetFullProfileRequest request)
        {
            return _patientClientFactory().GetFullProfile(request);
        }

        public Guid CreateOrUpdatePatientTaskItem(TaskItemDataContract taskItem)
        {
            return _patientClientFactory().CreateOrUpdatePatientTaskItem(taskItem);
        }

        public Guid CreateRxDataEntryTaskItem(CreateRxDataEntryTaskItemRequestDataContract request)
        {
            return _transactionClientFactory().CreateRxDataEntryTaskItem(request);
        }

        public void AttachTaskItemImages(TaskItemAttachedImagesDataContract taskItemAttachedImages)
        {
            _transactionClientFactory().AttachTaskItemImages(taskItemAttachedImages);
        }

        public void AttachImageToMultiplePrescriptions(PrescriptionAttachedImagesDataContractList dataContract)
        {
            _prescriptionClientFactory().AttachImagesToMultiplePrescriptions(dataContract);
        }

        #endregion
    }
}
