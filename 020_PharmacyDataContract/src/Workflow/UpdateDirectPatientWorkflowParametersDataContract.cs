using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Parameters Container for Update Direct Patient workflow
    /// </summary>
    [DataContract]
    public class UpdateDirectPatientWorkflowParametersDataContract : DataContractBase
    {
        #region VACCINATION
        /// <summary>
        /// Define if we want to update the vaccination information.
        /// </summary>
        [DataMember]
        public bool UpdateVaccination { get; set; }

        /// <summary>
        /// Vaccination information
        /// </summary>
        [DataMember]
        public VaccinationDataContract Vaccination { get; set; }
        #endregion

        #region CONTACT INFO
        /// <summary>
        /// The list of Unique Id for all phones to remove.
        /// </summary>
        [DataMember]
        public List<Guid> PhonesToRemove { get; set; }

        /// <summary>
        /// Update Contact Info Entries when patient data updating
        /// </summary>
        [DataMember]
        public List<ContactInfoEntryDataContract> ContactInfoEntriesToAdd { get; set; }
        #endregion

        #region ADDRESS / PHONE
        /// <summary>
        /// Define if we want to update the AddressHome information.
        /// </summary>
        [DataMember]
        public bool UpdateAddressHome { get; set; }

        /// <summary>
        /// Define a new AddressHome for update that patient
        /// </summary>
        [DataMember]
        public AddressDataContract AddressHome { get; set; }


        /// <summary>
        /// Define if we want to update the AddressDelivery information.
        /// </summary>
        [DataMember]
        public bool UpdateAddressDelivery { get; set; }

        /// <summary>
        /// Define a new AddressDelivery for update that patient
        /// </summary>
        [DataMember]
        public AddressDataContract AddressDelivery { get; set; }


        /// <summary>
        /// Define if we want to update the PhoneDelivery information.
        /// </summary>
        [DataMember]
        public bool UpdatePhoneDelivery { get; set; }

        /// <summary>
        /// Define a new PhoneDelivery for update that patient
        /// </summary>
        [DataMember]
        public string PhoneDelivery { get; set; }

        /// <summary>
        /// Define a new PhoneDelivery extention information for update that patient
        /// </summary>
        [DataMember]
        public string PhoneExtensionDelivery { get; set; }


        /// <summary>
        /// Define if we want to update the AddressBilling information.
        /// </summary>
        [DataMember]
        public bool UpdateAddressBilling { get; set; }

        /// <summary>
        /// Define a new AddressBilling for update that patient
        /// </summary>
        [DataMember]
        public AddressDataContract AddressBilling { get; set; }


        /// <summary>
        /// Define if we want to update the PhoneBilling information.
        /// </summary>
        [DataMember]
        public bool UpdatePhoneBilling { get; set; }

        /// <summary>
        /// Define a new PhoneBilling for update that patient
        /// </summary>
        [DataMember]
        public string PhoneBilling { get; set; }

        /// <summary>
        /// Define a new PhoneBilling extention information for update that patient
        /// </summary>
        [DataMember]
        public string PhoneExtensionBilling { get; set; }
        #endregion

        #region SUBSIDIZED DRUG 
        /// <summary>
        /// Define if we want to update the RamqHealthNumber information.
        /// </summary>
        [DataMember]
        public bool UpdateRamqHealthNumber { get; set; }

        /// <summary>
        /// RamqHealthNumber
        /// </summary>
        [DataMember]
        public string RamqHealthNumber { get; set; }


        /// <summary>
        /// Define if we want to update the RamqPlanCoverage information.
        /// </summary>
        [DataMember]
        public bool UpdateRamqPlanCoverage { get; set; }

        /// <summary>
        /// RamqPlanCoverage
        /// </summary>
        [DataMember]
        public bool IsRamqPlanCoverageActive { get; set; }
        #endregion

        #region INSURANCE PLAN
        /// <summary>
        /// The list of Unique Id for all InsurancePlan to remove.
        /// </summary>
        [DataMember]
        public List<Guid> InsurancePlansToRemove { get; set; }

        /// <summary>
        /// Update Insurance Plan when patient data updating
        /// </summary>
        [DataMember]
        public List<PatientCardDataContract> InsurancePlansToAdd { get; set; }
        #endregion

        #region MEDICAL CONDITION
        /// <summary>
        /// Medical Condition to Add
        /// </summary>
        [DataMember]
        public List<MedicalConditionDataContract> MedicalConditionToAdd { get; set; }

        /// <summary>
        /// Set Medical Condition Active
        /// </summary>
        [DataMember]
        public List<Guid> MedicalConditionToActivate { get; set; }

        /// <summary>
        /// Set Medical Condition inActive
        /// </summary>
        [DataMember]
        public List<Guid> MedicalConditionToDeactivate { get; set; }
        #endregion

        #region CLINIC PROBLEM
        /// <summary>
        /// Define if we want to update the ClinicalProblem information.
        /// </summary>
        [DataMember]
        public List<ClinicalProblemsDataContract> ClinicalProblemsToAdd { get; set; }

        /// <summary>
        /// Set Clinical problem Active
        /// </summary>
        [DataMember]
        public List<Guid> ClinicalProblemsToActivate { get; set; }

        /// <summary>
        /// Set Clinical problem inactive
        /// </summary>
        [DataMember]
        public List<Guid> ClinicalProblemsToDeactivate { get; set; }
        #endregion

        #region IDENTITY VERIFICATION
        /// <summary>
        /// IdentityVerificationStatus
        /// </summary>
        [DataMember]
        public PatientIdentityVerificationStatus? IdentityVerificationStatus { get; set; }
        #endregion

        /// <summary>
        /// The indicator to finalize the registration if needed or not
        /// </summary>
        [DataMember]
        public bool FinalizeRegistration { get; set; }

        /// <summary>
        /// Define if we want to update the patient payment card information.
        /// </summary>
        [DataMember]
        public List<PatientPaymentCardDataContract> PatientPaymentCardsToAdd { get; set; }

        /// <summary>
        /// Define if we want to update the patient consent info.
        /// </summary>
        [DataMember]
        public List<PatientConsentDataContract> PatientConsentsToAdd { get; set; }
    }
}
