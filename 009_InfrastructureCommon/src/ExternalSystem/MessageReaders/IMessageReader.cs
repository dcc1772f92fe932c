using System;

namespace Infrastructure.Common.ExternalSystem.MessageReaders
{
    /// <summary>
    /// Interface a message decoder must expose.
    /// </summary>
    public interface IMessageReader
    {
        /// <summary>
        /// Reads the message.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="messageIdentifier">The message identifier to mask.</param>
        /// <returns>
        /// A message (MessageBase) contains the decoded message.
        /// </returns>
        object ReadMessage(string messageData, Guid? messageIdentifier = null);
    }
}
