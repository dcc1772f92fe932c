/*
 * Lets a communication request take payment details: method, masked card number, amount, account
 * number and payment id.
 */
namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestAccountsReceivableAttribute
    {
        void SetAccountsReceivableAttributes(string paymentMethod, string maskedCardNumber, decimal amount, string arAccountNumber, string arPaymentId);
    }
}
