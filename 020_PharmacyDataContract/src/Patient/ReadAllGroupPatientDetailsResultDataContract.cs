/*
 * Returns the patient detail entries read for one group, together with that group's unique id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadAllGroupPatientDetailsResultDataContract
    {
        [DataMember]
        public List<GroupPatientDetailsDataContract> Results { get; set; }
        [DataMember]
        public Guid GroupUniqueId { get; set; }
    }
}
