/*
 * Describes a pharmacy link task that updates a patient's registration link, identified by the
 * action and the link's unique id given to the constructor. Every other property is left to the
 * caller's setters.
 */
using System;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.ExternalSystem
{

    public class UpdatePatientRegistrationRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        [Obsolete("Do not use this constructor, only for serialization")]
        public UpdatePatientRegistrationRequestDataContract() { }
        /// <summary>
        /// This sets only Action and PatientPharmacyLinkUniqueId. LinkType, LinkSource and the
        /// other non-nullable members keep their default values, and the nullable ones stay null.
        /// </summary>
        public UpdatePatientRegistrationRequestDataContract(UpdatePatientRegistrationAction action, Guid patientPharmacyLinkUniqueId)
        {
            Action = action;
            PatientPharmacyLinkUniqueId = patientPharmacyLinkUniqueId;
        }

        public TaskProgressionType TaskProgressionType { get { return TaskProgressionType.PharmacyLinkUpdatePatientRegistrationTask; } }

        public UpdatePatientRegistrationAction Action { get; set; }

        public Guid PatientPharmacyLinkUniqueId { get; set; }

        public PatientRegistrationLinkType LinkType { get; set; }

        public Guid? LinkGuid { get; set; }

        public Guid? UserAccountGuid { get; set; }

        public Guid? UserAccountDependentGuid { get; set; }

        public Enum.PatientPharmacyLinkSource LinkSource { get; set; }

        public Enum.LinkStatus? LinkStatus { get; set; }

        public Guid? PatientUniqueId { get; set; }

        public DateTime? LinkExpiryDate { get; set; }

        public DateTime? PairingCodeExpiryDateUtc { get; set; }

        public PersonType? PersonType { get; set; }
        /// <summary>
        /// The constructor does not set these four flags, so they are false unless assigned.
        /// </summary>
        public bool CaregiverBirthDateSpecified { get; set; }
        public bool CaregiverPhoneNumberSpecified { get; set; }
        public bool CaregiverHealthCardNumberSpecified { get; set; }
        public bool CaregiverPostalCodeSpecified { get; set; }
    }

}
