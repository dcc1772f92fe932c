/*
 * A named patient group, identified by a unique id, with the unique ids of the patients in it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientsGroupsDataContract
    {
        [DataMember]
        public Guid GroupUniqueId { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public List<Guid> Patients { get; set; }
    }
}
