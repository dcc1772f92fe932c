using Infrastructure.DataContract.Messaging;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Message Store & Retrieve Service
	/// </summary>
	[ServiceContract]
	public interface ICommunicationService
	{
		#region Folder Management

		/// <summary>
		/// Gets all folders from the message folder with pagination function
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>List of folders before filtering</returns>
		[OperationContract]
		GetFoldersResponse GetFolders(MessagingServiceDataContract<GetFoldersRequest> request);

		/// <summary>
		/// Clear specific folder from messages
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		ClearFolderResponse ClearFolder(MessagingServiceDataContract<ClearFolderRequest> request);

		/// <summary>
		/// Deletes specific folder with messages or moves messages
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		DeleteFolderResponse DeleteFolder(MessagingServiceDataContract<DeleteFolderRequest> request);

		/// <summary>
		/// Create specific folder under a folder
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		CreateFolderResponse CreateFolder(MessagingServiceDataContract<CreateFolderRequest> request);

		/// <summary>
		/// Rename specific folder to the new name
		/// </summary>
		/// <param name="request">Folder request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		RenameFolderResponse RenameFolder(MessagingServiceDataContract<RenameFolderRequest> request);
		#endregion

		#region Messages Management
		/// <summary>
		/// Gets folder detailed messages
		/// </summary>
		/// <param name="request">Messages request details</param>
		/// <returns>List of messages before folder filtering</returns>
		[OperationContract]
		GetFolderMessagesResponse GetMessages(MessagingServiceDataContract<GetMessagesRequest> request);

		/// <summary>
		/// Gets message details
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Message details</returns>
		[OperationContract]
		GetMessageResponse GetMessage(MessagingServiceDataContract<GetMessageRequest> request);

		/// <summary>
		/// Store new message
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		StoreMessageResponse StoreMessage(MessagingServiceDataContract<StoreMessageRequest> request);

		/// <summary>
		/// Process IMAP or POP3 processing instructions
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		PutSessionResponse PutSession(MessagingServiceDataContract<PutSessionRequest> request);

		/// <summary>
		/// Extracts message attachment
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Attachment message details</returns>
		[OperationContract]
		GetAttachmentResponse GetAttachment(MessagingServiceDataContract<GetAttachmentRequest> request);

		/// <summary>
		/// Deletes specific message
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		DeleteMessageResponse DeleteMessage(MessagingServiceDataContract<DeleteMessageRequest> request);

		/// <summary>
		/// Adds new flags to the given messages
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		AddMessageFlagsResponse AddMessageFlags(MessagingServiceDataContract<AddMessageFlagsRequest> request);

		/// <summary>
		/// Moves message to a new folder
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		MoveMessageResponse MoveMessage(MessagingServiceDataContract<MoveMessageRequest> request);

		/// <summary>
		/// Sends new message through SMTP protocol
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		SendMessageResponse SendMessage(MessagingServiceDataContract<SendMessageRequest> request);
		#endregion

		#region Other Services
		/// <summary>
		/// Process new DIS message broadcast event
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		ProcessDisBroadcastResponse ProcessDisBroadcast(MessagingServiceDataContract<ProcessDisBroadcastRequest> request);
		#endregion
	}
}
