/*
 * Carries the created AR payment back to the caller as a base data contract.
 */
namespace Pharmacy.DataContract.AR
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract;

    [DataContract]
    public class CreateAndSendARPaymentResultDataContract
    {
        [DataMember]
        public DataContractBase ARPayment { get; set; }
    }
}
