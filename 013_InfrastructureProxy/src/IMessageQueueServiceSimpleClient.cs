using Infrastructure.DataContract.ExternalSystem;
using System;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface IMessageQueueServiceSimpleClient
    {
        /// <summary>
        /// Deletes a message from the Message Queue
        /// </summary>
        /// <param name="uniqueId">Message unique numeric identifier</param>
        /// <returns>Message unique numeric identifier</returns>
        Guid DeleteMessage(Guid uniqueId);

        /// <summary>
        /// Method to retrieve all messages of a specific type awaiting transmission to an external system
        /// </summary>
        /// <param name="request">Datacontract defining the filter of the messages to retrieve</param>
        /// <returns>Array of messages</returns>
        MessageQueueDataContract[] DequeueMessage(DequeueMessageFilterDataContract request);

        /// <summary>
        /// Method to retrieve a specific message from the Message Queue
        /// </summary>
        /// <param name="uniqueId">Message unique numeric identifier</param>
        /// <returns>A Message</returns>
        MessageQueueDataContract ReadMessage(Guid uniqueId);

        /// <summary>
        /// Reset the state of the message, pass all ids if reset multiple ones
        /// </summary>
        void ResetMessageState(ResetMessageStateDataContract request);

        /// <summary>
        /// Updates a message
        /// </summary>
        /// <param name="request">Message Queue Datacontract containing the message to be updated</param>
        /// <returns>Updated Message unique numeric identifier</returns>
        Guid UpdateMessage(MessageQueueDataContract request);
    }
}
