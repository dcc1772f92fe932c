/*
 * Carries a prescription's compounding data across a serialization boundary as a data contract,
 * with most members also tagged by UssIncluded under their own names. Clone builds a new instance
 * carrying over each member declared here, and calls Clone only on the composition. Equals
 * compares the members one by one. It relies on three private helpers that treat two nulls as
 * equal, match type and detail by UniqueId alone, and defer to the composition's own Equals.
 * Instances share no state and need no call order.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [UssIncluded(Name = "PrescriptionCompound")]
    public class PrescriptionCompoundDataContract : DataContractBase, ICloneable, IEquatable<PrescriptionCompoundDataContract>
    {
        /// <summary>
        /// Indicates the compound composition
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Composition")]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionCompoundCompositionsDataContract Composition { get; set; }

        /// <summary>
        /// Indicates compound type
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "CompoundType")]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public CompoundingTypeDataContract CompoundType { get; set; }

        /// <summary>
        /// Indicates compound detail
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "CompoundDetail")]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public CompoundingDetailDataContract CompoundDetail { get; set; }

        /// <summary>
        /// Indicates the type of the form.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "FormListItemUniqueId")]
        public Guid? FormListItemUniqueId { get; set; }

        /// <summary>
        /// Indicates that if prescription is ordered from compounding repackaging pharmacy.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ProcuredFromCompoundingRepackagingPharmacy")]
        public bool ProcuredFromCompoundingRepackagingPharmacy { get; set; }

        /// <summary>
        /// The preparation time of the prescription
        /// </summary>
        [DataMember]
        [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PreparationTime)]
        [UssIncluded(Name = "PreparationTime")]
        public short? PreparationTime { get; set; }

        /// <summary>
        /// The  USS System unique id associated with compound recipe
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "CompoundRecipeId")]
        public Guid? CompoundRecipeId { get; set; }

        /// <summary>
        /// The reference number associated with compound recipe
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "CompoundRecipeReferenceNumber")]
        public string CompoundRecipeReferenceNumber { get; set; }

        /// <summary>
        /// The compound expiration duration 
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "ExpirationDuration")]
        public short? ExpirationDuration { get; set; }

        [DataMember]
        [UssIncluded(Name = "CompoundCategoryListItemUniqueId")]
        public Guid? CompoundCategoryListItemUniqueId { get; set; }

        [DataMember]
        [UssIncluded(Name = "IsPreparedForAnotherEstablishment")]
        public bool IsPreparedForAnotherEstablishment { get; set; }

        /// <summary>
        /// Nullable enum with no default substitution in Equals, so null and any defined value
        /// compare as different.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "PatientInsurerType")]
        public PatientInsurerType? PatientInsurerType { get; set; }

        /// <summary>
        /// Equals uses lifted decimal ==, so null and 0 differ, while 1.0 and 1.00 compare equal.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "EmergencyTransportation")]
        public decimal? EmergencyTransportation { get; set; }

        [DataMember]
        [UssIncluded(Name = "PackagingFee")]
        public decimal? PackagingFee { get; set; }

        /// <summary>
        /// Unlike most members above, this one has no UssIncluded tag, but it is still serialized,
        /// cloned and compared in Equals.
        /// </summary>
        [DataMember]
        public string DefaultPriceCode { get; set; }

        [DataMember]
        public bool IsPreparedWithCapsuleFiller { get; set; }

        /// <summary>
        /// Serialized and copied by Clone but not compared in Equals, so two contracts that differ
        /// only here compare equal.
        /// </summary>
        [DataMember]
        public decimal? QtyIssuedForValidation { get; set; }

        /// <summary>
        /// Returns a new instance in which Composition gets its own Clone, cast back to its type.
        /// CompoundType and CompoundDetail are assigned by reference, so the clone and the source
        /// share those objects, and a change made through one shows in the other.
        /// </summary>
        public object Clone()
        {
            return new PrescriptionCompoundDataContract
            {
                Composition = Composition == null ? null : (PrescriptionCompoundCompositionsDataContract)Composition.Clone(),
                CompoundType = CompoundType,
                CompoundDetail = CompoundDetail,
                FormListItemUniqueId = FormListItemUniqueId,
                PreparationTime = PreparationTime,
                ProcuredFromCompoundingRepackagingPharmacy = ProcuredFromCompoundingRepackagingPharmacy,
                CompoundRecipeId = CompoundRecipeId,
                CompoundRecipeReferenceNumber = CompoundRecipeReferenceNumber,
                ExpirationDuration = ExpirationDuration,
                CompoundCategoryListItemUniqueId = CompoundCategoryListItemUniqueId,
                IsPreparedForAnotherEstablishment = IsPreparedForAnotherEstablishment,
                PatientInsurerType = PatientInsurerType,
                EmergencyTransportation = EmergencyTransportation,
                PackagingFee = PackagingFee,
                DefaultPriceCode = DefaultPriceCode,
                IsPreparedWithCapsuleFiller = IsPreparedWithCapsuleFiller,
                QtyIssuedForValidation = QtyIssuedForValidation
            };
        }

        /// <summary>
        /// The argument must be non-null, because its members are read with no null check.
        /// PreparationTime and ExpirationDuration map null to 0 before comparing, so null against 0
        /// is equal while null against 5 is not. Every other nullable member must match exactly,
        /// null included.
        /// </summary>
        public bool Equals(PrescriptionCompoundDataContract compound)
        {
            // Strings are compared by value with ==, so a null reference number or price code
            // differs from an empty one. The && chain stops at the first mismatch, so later
            // helpers may not run.
            return CompoundTypeEquals(compound.CompoundType) && CompoundDetailEquals(compound.CompoundDetail) &&
                (PreparationTime ?? 0) == (compound.PreparationTime ?? 0) && FormListItemUniqueId == compound.FormListItemUniqueId &&
                ProcuredFromCompoundingRepackagingPharmacy == compound.ProcuredFromCompoundingRepackagingPharmacy &&
                CompoundCompositionEquals(compound.Composition) && CompoundRecipeId == compound.CompoundRecipeId &&
                CompoundRecipeReferenceNumber == compound.CompoundRecipeReferenceNumber && (ExpirationDuration ?? 0) == (compound.ExpirationDuration ?? 0) &&
                CompoundCategoryListItemUniqueId == compound.CompoundCategoryListItemUniqueId && IsPreparedForAnotherEstablishment == compound.IsPreparedForAnotherEstablishment &&
                PatientInsurerType == compound.PatientInsurerType && EmergencyTransportation == compound.EmergencyTransportation && PackagingFee == compound.PackagingFee &&
                DefaultPriceCode == compound.DefaultPriceCode && IsPreparedWithCapsuleFiller == compound.IsPreparedWithCapsuleFiller;
        }

        /// <summary>
        /// Two nulls match and a single null fails. Otherwise only UniqueId is compared, so two
        /// type objects with the same UniqueId but different other values count as equal.
        /// </summary>
        private bool CompoundTypeEquals(CompoundingTypeDataContract compoundType)
        {
            if (CompoundType == null && compoundType == null)
                return true;
            else if (CompoundType != null && compoundType != null && CompoundType.UniqueId == compoundType.UniqueId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Applies the same null pairing and UniqueId-only rule as CompoundTypeEquals, here to the
        /// compound detail.
        /// </summary>
        private bool CompoundDetailEquals(CompoundingDetailDataContract compoundDetail)
        {
            if (CompoundDetail == null && compoundDetail == null)
                return true;
            else if (CompoundDetail != null && compoundDetail != null && CompoundDetail.UniqueId == compoundDetail.UniqueId)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses the same null pairing as the helpers above. For two non-null compositions, the
        /// result is whatever the composition's own Equals returns.
        /// </summary>
        private bool CompoundCompositionEquals(PrescriptionCompoundCompositionsDataContract composition)
        {
            if (Composition == null && composition == null)
                return true;
            else if (Composition != null && composition != null && Composition.Equals(composition))
                return true;
            else
                return false;
        }
    }
}
