/*
 * Serializable set of prerequisites for handling third-party special considerations on a
 * prescription: automatic and manual-or-on consideration lists, flags saying which extra forms or
 * codes must be handled, the patient's cards, a card chosen for code EU and claim statuses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ThirdPartySpecialConsiderationsPrerequisitesDataContract : DataContractBase
    {
        #region Members

        /// <summary>
        /// Neither list is initialised or given an ObjectCollectionValidator here, so either may be
        /// null and their elements are not validated by this class.
        /// </summary>
        [DataMember]
        public List<ThirdPartySpecialConsiderationDataContract> AutomaticThirdPartySpecialConsiderations { get; set; }

        [DataMember]
        public List<ThirdPartySpecialConsiderationDataContract> ManualOrOnThirdPartySpecialConsiderations { get; set; }

        /// <summary>
        /// Every Must flag is a plain bool, so a new instance requests none of them until a flag is
        /// set.
        /// </summary>
        [DataMember]
        public bool MustManageSameDayRefill { get; set; }

        [DataMember]
        public bool MustManageEarlyRefill { get; set; }

        [DataMember]
        public bool MustManageAccomodation { get; set; }

        [DataMember]
        public PatientCardDataContract[] PatientCards { get; set; }

        /// <summary>
        /// PatientCardForCodeEu is a separate member; nothing here requires it to be one of the
        /// PatientCards.
        /// </summary>
        [DataMember]
        public PatientCardDataContract PatientCardForCodeEu { get; set; }

        [DataMember]
        public bool MustManageOdbCode901 { get; set; }

        [DataMember]
        public bool MustManageEmergencyTransportCodes { get; set; }

        /// <summary>
        /// Indicates if our Rx Action to display Syringe form is availble.
        /// </summary>
        [DataMember]
        public bool MustManageSyringe { get; set; }

        /// <summary>
        /// Indicates if our Rx Action to display Vaccination form is availble.
        /// </summary>
        [DataMember]
        public bool MustManageVaccination { get; set; }

        /// <summary>
        /// when not null , indicates a new inactive RAMQ card
        /// </summary>
        [DataMember]
        public System.Guid? NewInactiveRamqCard { get; set; }
        [DataMember]
        public bool MustManageEmergencyDrugAdministration { get; set; }

        [DataMember]
        public bool MustManageNaloxoneTrainingCodes { get; set; }
        [DataMember]
        public bool MustManageAntiviralsCriteria { get; set; }

        /// <summary>
        /// ClaimStatus has no initialiser, so it is null until assigned.
        /// </summary>
        [DataMember]
        public PrescriptionServiceClaimStatusDataContract[] ClaimStatus { get; set; }

        #endregion
    }
}
