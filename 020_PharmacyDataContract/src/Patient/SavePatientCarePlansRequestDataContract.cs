/*
 * Request to save a list of care plans for the patient identified by PatientUniqueId.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class SavePatientCarePlansRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public List<CarePlanDataContract> CarePlans { get; set; }
    }
}
