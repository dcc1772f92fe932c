using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Message;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the service and its methods for message queue
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
	public interface IMessageQueueService : IRequestResponseService
	{
		/// <summary>
		/// Dequeues a message
		/// </summary>
		/// <param name="dequeueMessageFilter">Filter with at least queue and process ID</param>
		/// <returns>Message or empty ready to process</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<MessageQueueDataContract[]> DequeueMessage(Request<DequeueMessageFilterDataContract> dequeueMessageFilter);

		/// <summary>
		/// Reads the message details with a given id
		/// </summary>
		/// <param name="request">Message Request with Id in the Body</param>
		/// <returns>Message details with the given id</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<MessageQueueDataContract> ReadMessage(Request<DataContractBase> request);

		/// <summary>
		/// Update message to be complete or failed
		/// </summary>
		/// <param name="request">Message Id or name, message state and failure action in the Body</param>
		/// <returns>Message contract response with success or failure information</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> UpdateMessage(Request<MessageQueueDataContract> request);

		/// <summary>
		/// Deletes a message
		/// </summary>
		/// <param name="request">Request header containing system ID</param>
		/// <returns>Message contract response with success or failure information</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<DataContractBase> DeleteMessage(Request<DataContractBase> request);

		/// <summary>
		/// Resets the message state of any failed messages attached to the message queue
		/// </summary>
		/// <param name="request">Request header containing optional provider name</param>
		/// <returns>Report with failed message removed or it's state reset</returns>
		[OperationContract]
		[FaultContract(typeof(ValidationJalsavanError))]
		Response<EmptyDataContract> ResetMessageState(Request<ResetMessageStateDataContract> request);
	}
}
