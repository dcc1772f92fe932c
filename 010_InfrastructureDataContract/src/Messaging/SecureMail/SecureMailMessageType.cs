/*
 * Secure mail message kinds; Any is 0, the default, then Fax 1 and Broadcast 2.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    public enum SecureMailMessageType
    {
        Any = 0,
        Fax,
        Broadcast
    }
}
