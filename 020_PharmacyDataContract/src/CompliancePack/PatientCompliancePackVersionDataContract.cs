/*
 * One signed version of a compliance pack, recording who signed it and when, its RxCount, and its
 * per-prescription details. Each entry in Details refers back to a version through its own
 * PatientCompliancePackVersion property.
 */
using Infrastructure.DataContract;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class PatientCompliancePackVersionDataContract : DataContractBase
    {
        [DataMember]
        public DataContractBase PatientCompliancePack { get; set; }

        [DataMember]
        public Guid SignatureUserUniqueId { get; set; }

        [DataMember]
        public string SignatureUserFullName { get; set; }

        [DataMember]
        public DateTime SignatureDate { get; set; }

        [DataMember]
        public int RxCount { get; set; }

        [DataMember]
        public List<PatientCompliancePackVersionDetailDataContract> Details { get; set; }
    }
}
