/*
 * States of a queued message numbered from 1, so 0 names none of them. Separate members
 * distinguish communication, authentication and received errors.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    public enum QueueMessageState
    {
        MessageQueued = 1,
        MessageSent = 2,
        ResponseReceived = 3,
        ProcessCompleted = 4,
        MessageRejected = 5,
        Error = 6,
        CommunicationError = 7,
        AuthenticationError = 8,
        MessageCanceled = 9,
        ErrorReceived = 10,
        Processing = 11
    }
}
