/*
 * Names the source and destination patient references for a merge preparation request, each given
 * as a bare identifier object.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientPreMergeParamDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase SourceIdentification { get; set; }

        [DataMember]
        public DataContractBase DestinationIdentification { get; set; }
    }
}
