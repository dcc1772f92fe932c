using Infrastructure.DataContract.Messaging;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IMessagingStreamServiceSimpleClient
    {
        /// <summary>
        /// Gets the attachment.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        GetAttachmentResponse GetAttachment(GetAttachmentRequest request);

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        SendMessageResponse SendMessage(SendMessageRequest request);

        /// <summary>
        /// Stores the message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        StoreMessageResponse StoreMessage(StoreMessageRequest request);
    }
}
