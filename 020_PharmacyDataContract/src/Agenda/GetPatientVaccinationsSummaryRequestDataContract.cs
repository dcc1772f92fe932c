/*
 * Request holding a pair of DateTime bounds on start time for a patient vaccinations summary
 * query.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Agenda
{
    [DataContract]
    public class GetPatientVaccinationsSummaryRequestDataContract
    {
        [DataMember]
        public DateTime StartFrom { get; set; }

        [DataMember]
        public DateTime StartTo { get; set; }
    }
}
