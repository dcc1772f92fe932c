/*
 * Two data contracts for family coverage. UpdateFamilyCoverageDataContract carries one coverage
 * change. It holds patient and card ids, the event type, flags for the kind of change, client,
 * group and carrier ids, the card's beneficiaries, and the person details of the member concerned.
 * ReadFamilyDataContract names a patient and holds that patient's family coverages in a list.
 * Neither class has behavior, and which flags and fields get filled is up to the code that builds
 * them.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.EventsHistory.Enum;
using Infrastructure.DataContract.Address;
using System.Collections.Generic;
using System.ComponentModel;

namespace Pharmacy.DataContract.Patient
{
    [DataContractAttribute]
    [Serializable]
    public class UpdateFamilyCoverageDataContract
    {
        /// <summary>
        /// Four separate non-nullable Guid ids follow, so an id that is not supplied reads as
        /// Guid.Empty, not null.
        /// </summary>
        [DataMember()]
        public Guid PatientUniqueId
        {
            get;
            set;
        }

        [DataMember()]
        public Guid CardUniqueId
        {
            get;
            set;
        }

        [DataMember()]
        public Guid FamilyPatientCardUniqueId
        {
            get;
            set;
        }

        [DataMember()]
        public Guid PatientCardUniqueId
        {
            get;
            set;
        }

        [DataMember()]
        public EventType EventType
        {
            get;
            set;
        }

        /// <summary>
        /// this is true when a beneficiary is activated
        /// </summary>
        [DataMember()]
        public bool IsActivate
        {
            get;
            set;
        }

        /// <summary>
        /// this is true when a beneficiary is deactivated
        /// </summary>
        [DataMember()]
        public bool IsDeactivate
        {
            get;
            set;
        }

        /// <summary>
        /// this is true when user changes the status of a beneficiary from active to inactive
        /// </summary>
        [DataMember()]
        public bool IsStatusChangeOnly
        {
            get;
            set;
        }

        /// <summary>
        /// this is true when updating a patient
        /// </summary>
        [DataMember()]
        public bool IsPatientFile
        {
            get;
            set;
        }

        [DataMember()]
        public string ClientId
        {
            get;
            set;
        }

        [DataMember()]
        public string GroupNumber
        {
            get;
            set;
        }

        [DataMember()]
        public string CarrierId
        {
            get;
            set;
        }

        [DataMember()]
        public List<CardBeneficiaryDataContract> CardBeneficiaries
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike the flags and ids around it, so a change that carries no beneficiary
        /// value leaves it null.
        /// </summary>
        [DataMember()]
        public Beneficiary? Beneficiary
        {
            get;
            set;
        }

        [DataMember()]
        public string FirstName { get; set; }

        [DataMember()]
        public string LastName { get; set; }

        /// <summary>
        /// FirstName through Gender describe the person on the change; the contact list is a
        /// BindingList and may be null.
        /// </summary>
        [DataMember()]
        public BindingList<ContactInfoDataContract> ContactInfoCollection
        {
            get;
            set;
        }

        [DataMember()]
        public AddressDataContract AddressHome { get; set; }

        [DataMember()]
        public DateTime? BirthDate { get; set; }

        [DataMember()]
        public PersonGender Gender { get; set; }

    }

    [DataContractAttribute]
    [Serializable]
    public class ReadFamilyDataContract
    {
        [DataMember()]
        public Guid PatientUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// List of coverages for PatientUniqueId; it may be null when nothing has been filled in.
        /// </summary>
        [DataMember()]
        public List<FamilyCoverageDataContract> FamilyCoverages
        {
            get;
            set;
        }
    }
}
