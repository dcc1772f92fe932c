/*
 * Reply mode stored as a short: None 0, Reply 1, Forward 2.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    public enum ReplyMode : short
    {
        None = 0,
        Reply,
        Forward
    }
}
