/*
 * Carries a patient and, in QueryContinuation, pagination information for each
 * ExternalSystemMessages kind. Because it is a dictionary, there is at most one entry per kind.
 */
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Pharmacy.DataContract.Patient;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    public class DisQueryContinuationQueryDataContract : DisRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public Dictionary<ExternalSystemMessages, DisQueryPaginationInformation> QueryContinuation { get; set; }
    }
}
