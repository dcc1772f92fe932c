/*
 * Lets a communication request receive a work order identifier as a string.
 */
namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface ICommunicationRequestWorkOrderAttribute
    {
        void SetWorkOrderAttributes(string workOrderId);
    }
}
