/*
 * Request to update family coverage for several patients, carrying the coverage updates, the event
 * history entries and the patient cards involved.
 */
using Infrastructure.DataContract.EventsHistory;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class UpdateFamilyCoverageRequestDataContract
    {
        [DataMember]
        public List<UpdateFamilyCoverageDataContract> UpdateFamilyCoverages { get; set; }

        [DataMember]
        public List<EventsHistoryDataContract> Histories { get; set; }

        [DataMember]
        public PatientCardDataContract[] PatientCardCollection { get; set; }
    }
}
