/*
 * Error kinds for the messaging exception; Other is 0 and is what a default value reads as.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum MessagingJalsavanExceptionErrorType
    {
        Other,
        UserNotConfigured,
        Timeout,
        CyvivexCredentialNotConfigured,
        AuthenticationException,
        SocketException,
        CustomMessage,
        ReceiverMustHaveCertificate,
        UserNotConnected,
        MessageDeleted,
        SendMessageError
    }
}
