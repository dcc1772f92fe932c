/*
 * Requires every secure mail MIME part to report a class name string.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    public interface ISecureMailMimePart
    {
        string ClassName { get; }
    }
}
