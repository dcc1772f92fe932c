/*
 * Pairs a patient unique id with that patient's meds check eligibilities, without the other
 * patient details.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientMedsCheckEligibilityDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public MedsCheckEligibility[] MedsCheckEligibilities { get; set; }
    }
}
