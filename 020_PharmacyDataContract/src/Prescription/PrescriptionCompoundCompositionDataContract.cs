using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// One ingredient of a compound prescription: its product and pack, quantities, costs and the
    /// special program or consideration that covers it.
    /// </summary>
    [DataContract]
    public class PrescriptionCompoundCompositionDataContract : DataContractBase, ICloneable, IEquatable<PrescriptionCompoundCompositionDataContract>
    {
        #region Product

        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public Guid ProductPackUniqueId { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string MedicationGenericName { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        [DataMember]
        public Guid? MedicationFormUniqueId { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public StandardLegalStatus? MedicationLegalStatus { get; set; }

        [DataMember]
        public string MedicationPackSize { get; set; }

        [DataMember]
        public string MedicationManuf { get; set; }

        [DataMember]
        public string GenericCode { get; set; }

        [DataMember]
        public bool IsProductGenericImageVisible { get; set; }

        [DataMember]
        public bool OralSolid { get; set; }

        [DataMember]
        public bool IsDevice { get; set; }

        /// <summary>
        /// True when the ingredient is an active ingredient of the compound.
        /// </summary>
        [DataMember]
        public bool ActiveIngredient { get; set; }

        [DataMember]
        public ProductCategoryDataContract[] ProductCategories { get; set; }

        [DataMember]
        public ProductPackDataContract ProductPack { get; set; }

        #endregion

        #region Pack

        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        public string SupplierName { get; set; }

        [DataMember]
        public decimal? PackSizeQuantity { get; set; }

        [DataMember]
        public PackSizeLevel? PackSizeLevel { get; set; }

        [DataMember]
        public InventorySource? InventorySource { get; set; }

        [DataMember]
        public bool IsPackActive { get; set; }

        [DataMember]
        public bool IsRedirectPack { get; set; }

        [DataMember]
        public Guid? RedirectionPackUniqueId { get; set; }

        [DataMember]
        public PackDeactivationReason? PackDeactivationReason { get; set; }

        #endregion

        #region Quantities and costs

        [DataMember]
        public decimal QtyPrepared { get; set; }

        [DataMember]
        public ObservationUnit QtyPreparedUnit { get; set; }

        [DataMember]
        public decimal QtyBilled { get; set; }

        [DataMember]
        public decimal UnitCost { get; set; }

        [DataMember]
        public decimal AcquisitionCost { get; set; }

        [DataMember]
        public string AcquisitionCode { get; set; }

        [DataMember]
        public decimal TotalCost { get; set; }

        [DataMember]
        public PriceDataContract[] Prices { get; set; }

        #endregion

        #region Coverage

        [DataMember]
        public SpecialProgramDataContract SpecialProgram { get; set; }

        [DataMember]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }

        /// <summary>
        /// Exception code that the drug information system gives for the ingredient.
        /// </summary>
        [DataMember]
        public SpecialProgramDataContract DrugExceptionCode { get; set; }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies the ingredient; the special program and consideration are cloned, the other
        /// references are shared.
        /// </summary>
        public object Clone()
        {
            var clone = (PrescriptionCompoundCompositionDataContract)MemberwiseClone();
            clone.SpecialProgram = SpecialProgram == null ? null : (SpecialProgramDataContract)SpecialProgram.Clone();
            clone.SpecialConsideration = SpecialConsideration == null ? null : (SpecialConsiderationDataContract)SpecialConsideration.Clone();
            clone.DrugExceptionCode = DrugExceptionCode == null ? null : (SpecialProgramDataContract)DrugExceptionCode.Clone();
            return clone;
        }

        #endregion

        #region IEquatable Members

        /// <summary>
        /// Two ingredients are equal when they name the same product and pack with the same
        /// quantities, costs and coverage.
        /// </summary>
        public bool Equals(PrescriptionCompoundCompositionDataContract composition)
        {
            if (composition == null)
                return false;

            return ProductUniqueId == composition.ProductUniqueId && ProductPackUniqueId == composition.ProductPackUniqueId &&
                   ProductIdentifier == composition.ProductIdentifier && ProductName == composition.ProductName &&
                   ActiveIngredient == composition.ActiveIngredient && QtyPrepared == composition.QtyPrepared &&
                   QtyBilled == composition.QtyBilled && UnitCost == composition.UnitCost && TotalCost == composition.TotalCost &&
                   SupplierUniqueId == composition.SupplierUniqueId &&
                   (SpecialProgram == null ? composition.SpecialProgram == null : composition.SpecialProgram != null && SpecialProgram.UniqueId == composition.SpecialProgram.UniqueId) &&
                   (SpecialConsideration == null ? composition.SpecialConsideration == null : composition.SpecialConsideration != null && SpecialConsideration.UniqueId == composition.SpecialConsideration.UniqueId);
        }

        #endregion
    }
}
