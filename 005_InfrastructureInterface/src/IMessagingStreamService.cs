using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Messaging;
using System.ServiceModel;

namespace Infrastructure.Interface
{

	/// <summary>
	/// Request-response Messaging stream service actions.
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBindingStreaming)]
	public interface IMessagingStreamService : IRequestResponseService
	{
		#region Message management

		/// <summary>
		/// Store new message
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		StoreMessageResponse StoreMessage(StoreMessageRequest request);

		/// <summary>
		/// Sends new message through SMTP protocol
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Success response status</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		[FaultContract(typeof(TorsaTroJalsavanError))]
		[FaultContract(typeof(ValidationJalsavanError))]
		SendMessageResponse SendMessage(SendMessageRequest request);

		/// <summary>
		/// Extracts message attachment
		/// </summary>
		/// <param name="request">Message request details</param>
		/// <returns>Attachment message details</returns>
		[OperationContract]
		[FaultContract(typeof(MessagingJalsavanError))]
		GetAttachmentResponse GetAttachment(GetAttachmentRequest request);
		#endregion
	}
}
