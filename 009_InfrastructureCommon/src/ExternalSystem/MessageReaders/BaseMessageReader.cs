/*
 * Declares the abstract contract for turning raw message text, with an optional identifier, into
 * an object.
 */
namespace Infrastructure.Common.ExternalSystem.MessageReaders
{
    public abstract class BaseMessageReader : IMessageReader
    {
        public abstract object ReadMessage(string messageData, System.Guid? messageIdentifier);
    }
}
