/*
 * Groups a patient with two lists of service dates. IsValid is computed and not serialized; it is
 * true only when the patient and both lists are non-null, even if the lists are empty.
 * ServiceDates allows null entries, while ProfessionalServiceDates does not.
 */
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Salesforce
{
    [DataContract]
    public class SalesforceDataDataContract
    {
        public bool IsValid => Patient != null && ServiceDates != null && ProfessionalServiceDates != null;

        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public List<DateTime?> ServiceDates { get; set; }

        [DataMember]
        public List<DateTime> ProfessionalServiceDates { get; set; }
    }
}
