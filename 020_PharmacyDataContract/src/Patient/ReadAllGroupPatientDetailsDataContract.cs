/*
 * Asks for the patient details of one group, identified by its unique id, in the given patient
 * sort order.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Group;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadAllGroupPatientDetailsDataContract
    {
        //Group
        [DataMember]
        public Guid GroupUniqueId { get; set; }
        [DataMember]
        public PatientSortOrder SortOrder { get; set; }
    }
}
