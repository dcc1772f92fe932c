using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents information about the Rx
    /// </summary>
    [DataContract]
    public class PrescriptionExtensionDataContract : DataContractBase, System.ICloneable, IEquatable<PrescriptionExtensionDataContract>
    {
        /// <summary>
        ///     Gets or sets the dispensing information Prescription Identifier (prescriptionExtensionId)
        /// </summary>
        [DataMember]
        public long PrescriptionId { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Location Identifier (prescriberLocationId)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationId { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Location Type (prescriberLocationType)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationType { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Location Type Description (prescriberLocationTypeDescription)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationTypeDescription { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Location Name (prescriberLocationName)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationName { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information PrescriberlocationStreetAddress
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationStreetAddress { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber City (prescriberCity)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationCity { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Province (prescriberProvince)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationProvince { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Country (prescriberCountry)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationCountry { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Postal Code (prescriberPostalCode)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationPostalCode { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Prescriber Phone Number (prescriberPhoneNumber)
        /// </summary>
        [DataMember]
        public string DisPrescriberLocationPhoneNumber { get; set; }

        /// <summary>
        ///     Gets or sets the DIN/NPN/Local/LHIN/Exception Drug Code (disExceptionDrugCode)
        /// </summary>
        [DataMember]
        public DisSpecialProgramDataContract DisExceptionDrugCode { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing information Designated Establishment Unique Identifier
        /// </summary>
        [DataMember]
        public Guid? DesignatedEstablishmentUniqueId { get; set; }

        /// <summary>
        ///     Gets or sets the designated establishment
        /// </summary>
        [DataMember]
        public DisServiceLocationDataContract DisDesignatedEstablishment { get; set; }

        /// <summary>
        ///     Gets or sets the Designated Establishment NonSubstitutable (disDesignatedClinic)
        /// </summary>
        [DataMember]
        public bool? DesignatedEstablishmentNonSubstitutable { get; set; }
        /// <summary>
        ///     Gets or sets the DisContainerTypeListItemUniqueId
        /// </summary>
        [DataMember]
        public Guid? DisContainerTypeListItemUniqueId { get; set; }
        /// <summary>
        ///     Gets or sets the CSV code description for container type
        /// </summary>
        [DataMember]
        public StringDataContract DisContainerTypeDescription { get; set; }
        /// <summary>
        ///     Gets or sets the quantity of the container
        /// </summary>
        [DataMember]
        public decimal? DisContainerQty { get; set; }
        /// <summary>
        ///     Gets or sets the qty unit
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.ObservationUnit DisContainerQtyUnit { get; set; }

        /// <summary>
        ///     Gets or sets the quantity dis pension interval
        /// </summary>
        [DataMember]
        public string DisDispenseInterval { get; set; }

        /// <summary>
        ///     Gets or sets the dispensing interval unit
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.ObservationUnit DisDispenseIntervalUnit { get; set; }

        /// <summary>
        ///     Gets or sets the human readable drug description
        /// </summary>
        [DataMember]
        public string MedicationDescription { get; set; }

        /// <summary>
        ///     Gets or sets the fill sequence sent to the patient for the drug product
        /// </summary>
        [DataMember]
        public int? DisFirstFillSequence { get; set; }

        /// <summary>
        ///     Gets or sets the custom drug name for PharmacyLink
        /// </summary>
        [DataMember]
        public string PharmacyLinkCustomDrugName { get; set; }

        /// <summary>
        ///     Gets or sets whether the Rx is to be excluded from suggested refills
        /// </summary>
        [DataMember]
        public bool? PharmacyLinkExcludeRxFromSuggestedRefills { get; set; }

        /// <summary>
        ///     Gets or sets whether Pharmacy Link refill notifications for the Rx are enabled
        /// </summary>
        [DataMember]
        public bool? PharmacyLinkRefillNotifications { get; set; }

        /// <summary>
        ///     Gets or sets the Refill Due Date for this Rx
        /// </summary>
        [DataMember]
        public DateTime? RefillDueDate { get; set; }

        #region ICloneable Members

        /// <summary>
        ///     Clone the current Rx Prescription Extension information to the target destination
        /// </summary>
        /// <remarks>
        ///     The destination's kind of Prescription Extension information is
        ///     <see cref="PrescriptionExtensionDataContract" />
        /// </remarks>
        /// <param name="destinationPrescriptionExtension">
        ///     A <see cref="PrescriptionExtensionDataContract" /> which is the destination of the clone action
        /// </param>
        /// 
        public virtual void CloneInformationTo(PrescriptionExtensionDataContract destinationPrescriptionExtension)
        {
            // Identity is copied too, so the clone refers to the same stored record as the source.
            destinationPrescriptionExtension.Id = Id;
            destinationPrescriptionExtension.UniqueId = UniqueId;
            destinationPrescriptionExtension.PrescriptionId = PrescriptionId; // Extension Id

            //-- RxDispensingInfo --//
            destinationPrescriptionExtension.DisPrescriberLocationId = DisPrescriberLocationId;
            destinationPrescriptionExtension.DisPrescriberLocationType = DisPrescriberLocationType;
            destinationPrescriptionExtension.DisPrescriberLocationTypeDescription = DisPrescriberLocationTypeDescription;
            destinationPrescriptionExtension.DisPrescriberLocationName = DisPrescriberLocationName;
            destinationPrescriptionExtension.DisPrescriberLocationStreetAddress = DisPrescriberLocationStreetAddress;
            destinationPrescriptionExtension.DisPrescriberLocationCity = DisPrescriberLocationCity;
            destinationPrescriptionExtension.DisPrescriberLocationProvince = DisPrescriberLocationProvince;
            destinationPrescriptionExtension.DisPrescriberLocationCountry = DisPrescriberLocationCountry;
            destinationPrescriptionExtension.DisPrescriberLocationPostalCode = DisPrescriberLocationPostalCode;
            destinationPrescriptionExtension.DisPrescriberLocationPhoneNumber = DisPrescriberLocationPhoneNumber;
            // Nested contracts are cloned rather than shared, so editing the copy leaves the
            // source unchanged. A null stays null.
            destinationPrescriptionExtension.DisExceptionDrugCode = DisExceptionDrugCode != null ? DisExceptionDrugCode.Clone() as DisSpecialProgramDataContract : null;
            destinationPrescriptionExtension.DesignatedEstablishmentUniqueId = DesignatedEstablishmentUniqueId;
            destinationPrescriptionExtension.DisDesignatedEstablishment = DisDesignatedEstablishment?.Clone() as DisServiceLocationDataContract;
            destinationPrescriptionExtension.DesignatedEstablishmentNonSubstitutable = DesignatedEstablishmentNonSubstitutable;

            //-- DisDispensingInstruction --//
            destinationPrescriptionExtension.DisContainerTypeListItemUniqueId = this.DisContainerTypeListItemUniqueId;
            // The container description is a nested contract, so it is cloned as well. A null
            // stays null.
            destinationPrescriptionExtension.DisContainerTypeDescription = this.DisContainerTypeDescription?.Clone() as StringDataContract;
            destinationPrescriptionExtension.DisContainerQty = this.DisContainerQty;
            destinationPrescriptionExtension.DisContainerQtyUnit = this.DisContainerQtyUnit;
            destinationPrescriptionExtension.DisDispenseInterval = this.DisDispenseInterval;
            destinationPrescriptionExtension.DisDispenseIntervalUnit = this.DisDispenseIntervalUnit;

            //-- Other not part of extension--//
            destinationPrescriptionExtension.MedicationDescription = MedicationDescription;
            // Target setters run in order, so a subclass override can copy its own fields after
            // calling this one.
            destinationPrescriptionExtension.DisFirstFillSequence = DisFirstFillSequence;



            //-- PharmacyLink--//
            destinationPrescriptionExtension.PharmacyLinkCustomDrugName = PharmacyLinkCustomDrugName;
            destinationPrescriptionExtension.PharmacyLinkExcludeRxFromSuggestedRefills = PharmacyLinkExcludeRxFromSuggestedRefills;
            destinationPrescriptionExtension.PharmacyLinkRefillNotifications = PharmacyLinkRefillNotifications;
            destinationPrescriptionExtension.RefillDueDate = RefillDueDate;
        }

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        /// 
        public virtual object Clone()
        {
            // Subclasses override Clone so that the copy has their own runtime type.
            var prescriptionExtension = new PrescriptionExtensionDataContract();
            CloneInformationTo(prescriptionExtension);
            return prescriptionExtension;
        }

        #endregion

        #region IEquatable<PrescriptionExtensionDataContract> Members

        /// <summary>
        /// Determines whether the specified object is equal to this instance.
        /// </summary>
        /// <param name="prescriptionExtension">The object to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PrescriptionExtensionDataContract prescriptionExtension)
        {
            // Equality is narrower than the clone. Id, PrescriptionId, the location type
            // description, the designated establishment fields and all container and interval
            // fields are ignored. Two instances that differ only in those fields count as equal.
            // Strings are compared ordinally and are case-sensitive.
            return !ReferenceEquals(prescriptionExtension, null)
                   && this.UniqueId == prescriptionExtension.UniqueId
                   && this.DisPrescriberLocationId == prescriptionExtension.DisPrescriberLocationId
                   && this.DisPrescriberLocationType == prescriptionExtension.DisPrescriberLocationType
                   && this.DisPrescriberLocationName == prescriptionExtension.DisPrescriberLocationName
                   && this.DisPrescriberLocationStreetAddress == prescriptionExtension.DisPrescriberLocationStreetAddress
                   && this.DisPrescriberLocationCity == prescriptionExtension.DisPrescriberLocationCity
                   && this.DisPrescriberLocationProvince == prescriptionExtension.DisPrescriberLocationProvince
                   && this.DisPrescriberLocationCountry == prescriptionExtension.DisPrescriberLocationCountry
                   && this.DisPrescriberLocationPostalCode == prescriptionExtension.DisPrescriberLocationPostalCode
                   && this.DisPrescriberLocationPhoneNumber == prescriptionExtension.DisPrescriberLocationPhoneNumber
                   && DisSpecialProgramDataContract.Equals(this.DisExceptionDrugCode, prescriptionExtension.DisExceptionDrugCode)
                   && this.PharmacyLinkCustomDrugName == prescriptionExtension.PharmacyLinkCustomDrugName
                   && this.PharmacyLinkExcludeRxFromSuggestedRefills == prescriptionExtension.PharmacyLinkExcludeRxFromSuggestedRefills
                   && this.PharmacyLinkRefillNotifications == prescriptionExtension.PharmacyLinkRefillNotifications
                   && this.RefillDueDate == prescriptionExtension.RefillDueDate;
        }

        #endregion
    }
}
