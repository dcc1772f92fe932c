/*
 * Carries the DIS-side summary of a prescription as a flat serializable contract. It holds
 * business numbers, prescriber location, exception drug, container, dosage instructions and
 * designated establishment. It has no logic: every member is an auto-property marked DataMember,
 * so all of them go over DataContract serialization. Only PickupDate and RxAuthoritativeSource
 * carry validation attributes; every other member is accepted as sent, including null strings and
 * empty Guids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;
namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxDisSummary
    {
        //BusinessIdentifiers
        [DataMember] public string TxDisNumber { get; set; }

        [DataMember]
        public string RxDisNumber
        {
            get; set;
        }

        [DataMember]
        public StringDataContract TreatmentTypeText
        {
            get; set;
        }

        [DataMember]
        public PrescriptionIndicationsDataContract PrescriptionIndications
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so a summary without a pickup date serializes it as null; a set value is
        /// checked by UtcDateValidator, and MessageTemplate gives the key for the failure message.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? PickupDate
        {
            get; set;
        }
        
        /// <summary>
        /// Not nullable, so when the member is absent the enum's default value is what
        /// ValidEnumValidator receives.
        /// </summary>
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public RxAuthoritativeSource RxAuthoritativeSource { get; set; }

        [DataMember]
        public string PreviousRxDisNumber
        {
            get; set;
        }
        [DataMember]
        public bool DisExcluded
        {
            get; set;
        }
        /// <summary>
        /// A plain Guid rather than Guid?, so "not set" shows up as Guid.Empty and not as null; the
        /// same holds for PreviousRxUniqueId and PrescriptionExtensionUniqueId.
        /// </summary>
        [DataMember]
        public Guid RxReleaseDetail
        {
            get; set;
        }
        [DataMember]
        public string DisOriginalImportData
        {
            get; set;
        }
        /// <summary>
        /// IsDis, IsDevice, DisExcluded and DisDerivedFrom are non-nullable flags, so an omitted
        /// value reads as false and cannot be told apart from an explicit false.
        /// </summary>
        [DataMember]
        public bool IsDis
        {
            get; set;
        }
        [DataMember]
        public bool IsDevice
        {
            get; set;
        }
        [DataMember]
        public NoteDataContract DisNote
        {
            get; set;
        }
        [DataMember]
        public bool DisDerivedFrom
        {
            get; set;
        }
        [DataMember]
        public string DisRegistrySource
        {
            get; set;
        }
        /// <summary>
        /// The nullable id and the DisPrescriberEstablishment contract below are separate members;
        /// nothing here keeps them in step, so a caller may receive either, both or neither.
        /// </summary>
        [DataMember]
        public Guid? DisPrescriberEstablishmentUniqueId
        {
            get; set;
        }
        [DataMember]
        public EstablishmentDataContract DisPrescriberEstablishment
        {
            get; set;
        }
        [DataMember]
        public Guid PreviousRxUniqueId
        {
            get; set;
        }

        [DataMember] public string ImportDisNumber { get; set; }

        [DataMember]
        public PrescriptionSource PrescriptionSource
        {
            get; set;
        }
        [DataMember]
        public Guid PrescriptionExtensionUniqueId
        {
            get; set;
        }

        /// <summary>
        /// The prescriber location is spread over plain strings rather than a nested contract; none
        /// is validated, so each may be null on its own.
        /// </summary>
        [DataMember] public string DisPrescriberLocationId { get; set; }
        [DataMember] public string DisPrescriberLocationType { get; set; }

        [DataMember] public string DisPrescriberLocationTypeDescription { get; set; }


        [DataMember] public string DisPrescriberLocationName { get; set; }

        [DataMember] public string DisPrescriberLocationStreetAddress { get; set; }

        [DataMember] public string DisPrescriberLocationCity { get; set; }

        [DataMember] public string DisPrescriberLocationProvince { get; set; }

        [DataMember] public string DisPrescriberLocationCountry { get; set; }

        [DataMember] public string DisPrescriberLocationPostalCode { get; set; }

        [DataMember] public string DisPrescriberLocationPhoneNumber { get; set; }

        [DataMember] public string DisExceptionDrugCode { get; set; }

        [DataMember] public StringDataContract DisExceptionDrugCodeDescription { get; set; }

        [DataMember]
        public Guid? DisContainerTypeUniqueId { get; set; }
        [DataMember]
        public StringDataContract DisContainerTypeDescription { get; set; }

        /// <summary>
        /// Null when no quantity was given; its unit is held separately in DisContainerQtyUnit, so
        /// a reader needs both members to interpret the number.
        /// </summary>
        [DataMember]
        public decimal? DisContainerQty { get; set; }
        [DataMember]
        public ObservationUnit DisContainerQtyUnit { get; set; }

        [DataMember]
        public string MedicationDescription { get; set; }


        /// <summary>
        /// Nothing here initializes the list, so it is null until a caller or the serializer
        /// assigns one.
        /// </summary>
        [DataMember] public List<DosageInstruction> DisDosageInstructions { get; set; }

        /// <summary>
        /// As with the prescriber establishment, the nullable id and the DisDesignatedEstablishment
        /// contract are independent members.
        /// </summary>
        [DataMember]
        public Guid? DesignatedEstablishmentUniqueId
        {
            get; set;
        }

        [DataMember]
        public DisServiceLocationDataContract DisDesignatedEstablishment
        {
            get; set;
        }

        /// <summary>
        /// Nullable bool: null means the flag was not stated, which is distinct from false.
        /// </summary>
        [DataMember]
        public bool? DesignatedEstablishmentNonSubstitutable { get; set; }

        /// <summary>
        /// Null when no first fill sequence was supplied; a value of 0 is a real value, not
        /// "absent".
        /// </summary>
        [DataMember]
        public int? DisFirstFillSequence
        {
            get; set;
        }
    }
}
