/*
 * Serializable contract that adds one Rx number to DataContractBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetMostRecentPrescriptionServiceDataContract : DataContractBase
    {
        [DataMember]
        public RxNumber RxNumber { get; set; }
    }
}
