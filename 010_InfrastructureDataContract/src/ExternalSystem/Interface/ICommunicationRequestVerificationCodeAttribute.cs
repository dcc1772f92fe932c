/*
 * Lets a communication request receive a verification code as a string.
 */
namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestVerificationCodeAttribute
    {
        void SetVerificationCode(string value);
    }
}
