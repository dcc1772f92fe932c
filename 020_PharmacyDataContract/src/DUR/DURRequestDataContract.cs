/*
 * Bundles everything a DUR check is run against: the patient, their clinical problems and medical
 * conditions, the prescriptions already on file, and one prescription being added. The added
 * prescription is its own member, apart from the PrescriptionServices list, and nothing here
 * requires it to appear in that list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class DURRequestDataContract : DataContractBase
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public ClinicalProblemsDataContract[] ClinicalProblems { get; set; }

        [DataMember]
        public MedicalConditionDataContract[] MedicalConditions { get; set; }

        [DataMember]
        public List<VigilancePrescription> PrescriptionServices { get; set; }

        [DataMember]
        public VigilancePrescription PrescriptionServiceAdded { get; set; }
    }
}
