/*
 * Request and result pair for a patient's compliance pack history: the request names only the
 * patient, and the result returns a list of history entries.
 */
using System;
using Infrastructure.DataContract;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class GetPatientCompliancePackHistoryDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }

    [DataContract]
    public class GetPatientCompliancePackHistoryResultDataContract
    {
        [DataMember]
        public List<PatientCompliancePackHistoryDataContract> PatientCompliancePacks { get; set; }
    }
}
