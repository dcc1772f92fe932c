/*
 * Groups a patient's pre-authorized refills with a status and an array of prescription numbers.
 * Clone makes an empty instance and lets CopyTo fill it, so both methods produce the same copy.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContractAttribute]
    [Serializable]
    public class PatientPreAuthorizedRefillsDataContract : DataContractBase, ICloneable
    {

        [DataMemberAttribute()]
        public Guid? PatientUniqueId
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Enum.PreAuthorizedRefillStatus Status
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public Prescription.RxNumber[] Prescriptions
        {
            get;
            set;
        }

        [DataMemberAttribute()]
        public List<PreAuthorizedRefillDataContract> PreAuthorizedRefills
        {
            get;
            set;
        }

        public object Clone()
        {
            PatientPreAuthorizedRefillsDataContract patientPreAuthorizedRefills = new PatientPreAuthorizedRefillsDataContract();
            
            this.CopyTo(patientPreAuthorizedRefills);

            return patientPreAuthorizedRefills;
        }

        /// <summary>
        /// Overwrites all four properties of the target, which must not be null. The Prescriptions
        /// array is duplicated with Array.Clone, a shallow copy, while each refill in the list is
        /// cloned on its own; a null array or list stays null.
        /// </summary>
        public void CopyTo(PatientPreAuthorizedRefillsDataContract patientPreAuthorizedRefills)
        {
            patientPreAuthorizedRefills.PatientUniqueId = this.PatientUniqueId;
            patientPreAuthorizedRefills.Status = this.Status;
            patientPreAuthorizedRefills.Prescriptions = Prescriptions == null ? null : (Pharmacy.DataContract.Prescription.RxNumber[])Prescriptions.Clone();
            patientPreAuthorizedRefills.PreAuthorizedRefills = this.PreAuthorizedRefills == null ? null : this.PreAuthorizedRefills.Select(i => (PreAuthorizedRefillDataContract)i.Clone()).ToList();
        }
    }
}
