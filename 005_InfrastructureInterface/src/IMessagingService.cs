using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Messaging;
using Pharmacy.DataContract.AddressBook;
using System.Collections.Generic;
using System.ServiceModel;
using AddressBookContactDataContract=Pharmacy.DataContract.AddressBook.AddressBookContactDataContract;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Request-response Messaging service actions.
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBindingLongFields)]
	public interface IMessagingService : IRequestResponseService
	{
		#region Folders

		/// <summary>
		/// Gets all folders from the message folder with pagination function
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>List of folders before filtering</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<GetFoldersResponse> GetFolders(Request<GetFoldersRequest> request);

		/// <summary>
		/// Clear specific folder from messages
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<ClearFolderResponse> ClearFolder(Request<ClearFolderRequest> request);

		#endregion

		#region Messages

		/// <summary>
		/// Get message details
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Message details</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<GetMessageResponse> GetMessage(Request<GetMessageRequest> request);

		/// <summary>
		/// Get folder detailed messages
		/// </summary>
		/// <param name="request">Messages request details</param>
		/// <returns>List of messages before folder filtering</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<GetFolderMessagesResponse> GetMessages(Request<GetMessagesRequest> request);

		/// <summary>
		/// Deletes specific message
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<DeleteMessageResponse> DeleteMessage(Request<DeleteMessageRequest> request);

		/// <summary>
		/// Adds new flags to the given messages
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<AddMessageFlagsResponse> AddMessageFlags(Request<AddMessageFlagsRequest> request);

		/// <summary>
		/// Moves message to a new folder
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<MoveMessageResponse> MoveMessage(Request<MoveMessageRequest> request);

		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<RecoverMessagesResponse> RecoverMessages(Request<RecoverMessagesRequest> request);
		#endregion

		#region Address Book Contact

		/// <summary>
		/// Add address book contact
		/// </summary>
		/// <param name="contact">New contact details</param>
		/// <returns>Added contact identifier</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> AddAddressBookContact(Request<AddressBookContactDataContract> contact);

		/// <summary>
		/// Update address book contact
		/// </summary>
		/// <param name="contact">Contact details to update</param>
		/// <returns>Updated contact identifier</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateAddressBookContact(Request<AddressBookContactDataContract> contact);

		/// <summary>
		/// Delete contact from address book
		/// </summary>
		/// <param name="contact">Required contact id</param>
		/// <returns>Empty response</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<EmptyDataContract> DeleteAddressBookContact(Request<AddressBookContactDataContract> contact);

		/// <summary>
		/// Get list of address book contacts
		/// </summary>
		/// <param name="userName">Required username</param>
		/// <returns>Contact details list</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<List<Pharmacy.DataContract.AddressBook.AddressBookContactDataContract>> GetAddressBookContacts(Request<GetAddressBookContactsDataContract> userName);

		#endregion

		#region Notification

		/// <summary>
		/// Publishes a notification message to a pharmacy
		/// </summary>
		/// <param name="request">Notification POCO</param>
		/// <returns>Response to within 100ms</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<PublishNotificationResponse> PublishNotification(Request<PublishNotificationRequest> request);
		#endregion
		#region Faxing

		/// <summary>
		/// Get the pending, Queued and Busy fax messages
		/// </summary>
		/// <param name="request">Request header</param>
		/// <returns>Pending fax messages</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<IEnumerable<GetMessageResponse>> GetPendingMessages(Request<EmptyDataContract> request);

		/// <summary>
		/// Update the fax message status
		/// </summary>
		/// <param name="request">Details of fax message status to update</param>
		/// <returns>Success/Error response</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<UpdateFaxStatusResponse> UpdateFaxStatus(Request<UpdateFaxStatusRequest> request);

		/// <summary>
		/// Update the external Id for the fax message
		/// </summary>
		/// <param name="request">Details of fax to update</param>
		/// <returns>Success/Error response</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<EmptyDataContract> UpdateFaxExternalId(Request<UpdateFaxExternalIdRequest> request);

		/// <summary>
		/// Create a fax configuration in the message store with mailbox and fax mailbox agent
		/// </summary>
		/// <param name="request">Alternate message header details</param>
		/// <returns>Success or error response</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<MessagingResponseBase> CreateFaxConfiguration(Request<Infrastructure.DataContract.Messaging.Fax.ConfigurationFaxDataContract> request);

		/// <summary>
		/// Update the fax message patient linkage with a given patient
		/// </summary>
		/// <param name="request">Alternate message header details</param>
		/// <returns>Success or error response</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<MessagingResponseBase> UpdatePatientLink(Request<UpdatePatientLinkRequest> request);

		/// <summary>
		/// Return the Unread Fax Messages count
		/// </summary>
		/// <param name="request">Alternate message header details</param>
		/// <returns>Fax Messages total count</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		Response<Infrastructure.DataContract.Messaging.Fax.GetUnreadMessagesTotalCountResponseDataContract> GetUnreadMessagesTotalCount(Request<EmptyDataContract> request);
		#endregion
	}
}
