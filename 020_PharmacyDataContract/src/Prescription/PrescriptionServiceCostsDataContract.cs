/*
 * Serializable cost figures for a prescription service: an Rx cost, a total cost and a nullable
 * compounding charge.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceCostsDataContract : DataContractBase
    {
        [DataMember]
        public decimal RxCost { get; set; }

        [DataMember]
        public decimal TotalCost { get; set; }

        [DataMember]
        public decimal? CompoundingCharge { get; set; }
    }
}
