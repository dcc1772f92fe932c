/*
 * Carries a request to run a full DUR check for one patient, named by unique id, with the WithEhr
 * flag.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class CompleteDURRequestDataContract : DataContractBase
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool WithEhr { get; set; }
    }
}
