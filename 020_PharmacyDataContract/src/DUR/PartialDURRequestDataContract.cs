/*
 * Requests a DUR check on a single prescription service, passing the ForceAnalysis and WithEhr
 * flags along as plain booleans.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class PartialDURRequestDataContract : DataContractBase
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionServiceDataContract { get; set; }

        [DataMember]
        public bool ForceAnalysis { get; set; }

        [DataMember]
        public bool WithEhr { get; set; }
    }
}
