/*
 * Per-product slice of a prescription context: product and pack ids, supplier and manufacturer
 * names, quantities, flags, legal status, sigs, categories, warning codes and fee fields. Clone
 * builds a new instance field by field so one context can be copied and altered. The copy is mixed
 * in depth: arrays are rebuilt from element clones, while the localized name objects are shared
 * with the source.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmPrescriptionProductDataContextDataContract : ICloneable
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public string PackFullDescription { get; set; }

        [DataMember]
        public StringDataContract SupplierName { get; set; }

        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        public StringDataContract ManufacturerName { get; set; }

        [DataMember]
        public StringDataContract PrescriptionPackUnit { get; set; }

        /// <summary>
        /// Quantity and PackQuantity are stored independently; nothing here derives one from the
        /// other.
        /// </summary>
        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public decimal PackQuantity { get; set; }

        [DataMember]
        public string PackUpc { get; set; }

        [DataMember]
        public bool IsProductGenericExists { get; set; }

        [DataMember]
        public string GenericCode { get; set; }

        [DataMember]
        public bool OralSolid { get; set; }

        [DataMember]
        public bool IsAdminForm { get; set; }

        [DataMember]
        public StandardLegalStatus? MedicationLegalStatus { get; set; }
        
        /// <summary>
        /// Elements must support Clone, which Clone below calls on each of them.
        /// </summary>
        [DataMember]
        public ProductSigDataContract[] ProductSigs { get; set; }

        [DataMember]
        public StringDataContract ProductAppearance { get; set; }

        [DataMember]
        public ProductCategoryDataContract[] ProductCategories { get; set; }

        [DataMember]
        public bool IsProductActive { get; set; }

        [DataMember]
        public bool IsRedirectPack { get; set; }

        [DataMember]
        public bool IsPackActive { get; set; }

        /// <summary>
        /// Not tied to IsRedirectPack by this class; the two are set separately.
        /// </summary>
        [DataMember]
        public Guid? RedirectionPackUniqueId { get; set; }

        [DataMember]
        public PackDeactivationReason? PackDeactivationReason { get; set; }

        [DataMember]
        public bool HasInventoryDevice { get; set; }

        [DataMember]
        public ProductWarningCodeDataContract[] ProductWarningCodes { get; set; }

        [DataMember]
        public bool InventoryManaged { get; set; }

        [DataMember]
        public string FeeCode { get; set; }

        [DataMember]
        public string FeeSession { get; set; }

        /// <summary>
        /// Value fields and strings are copied as they are. The StringDataContract members
        /// (SupplierName, ManufacturerName, PrescriptionPackUnit, ProductAppearance) are assigned
        /// by reference, so changing one of those objects on the copy also changes it on the
        /// source. Each of the three arrays becomes a new array holding each element's own Clone
        /// result; a null array stays null and an empty one becomes a new empty array. For example,
        /// two ProductSigs give the copy a new two-slot array, so replacing copy.ProductSigs[0]
        /// does not touch the source. A null element inside an array makes its Clone call throw.
        /// </summary>
        public object Clone()
        {
            return new CdmPrescriptionProductDataContextDataContract
            {
                ProductUniqueId = this.ProductUniqueId,
                PackUniqueId = this.PackUniqueId,
                PackFullDescription = this.PackFullDescription,
                SupplierName = this.SupplierName,
                SupplierUniqueId = this.SupplierUniqueId,
                ManufacturerName = this.ManufacturerName,
                PrescriptionPackUnit = this.PrescriptionPackUnit,
                Quantity = this.Quantity,
                PackQuantity = this.PackQuantity,
                PackUpc = this.PackUpc,
                IsProductGenericExists = this.IsProductGenericExists,
                GenericCode = this.GenericCode,
                OralSolid = this.OralSolid,
                IsAdminForm = this.IsAdminForm,
                MedicationLegalStatus = this.MedicationLegalStatus,
                ProductSigs = this.ProductSigs != null ? this.ProductSigs.Select(i => (ProductSigDataContract)i.Clone()).ToArray() : null,
                ProductAppearance = this.ProductAppearance,
                ProductCategories = this.ProductCategories != null ? this.ProductCategories.Select(i => (ProductCategoryDataContract)i.Clone()).ToArray() : null,
                IsProductActive = this.IsProductActive,
                IsRedirectPack = this.IsRedirectPack,
                IsPackActive = this.IsPackActive,
                RedirectionPackUniqueId = this.RedirectionPackUniqueId,  //ValueType
                PackDeactivationReason = this.PackDeactivationReason, 
                HasInventoryDevice  = this.HasInventoryDevice,
                ProductWarningCodes = this.ProductWarningCodes != null ? this.ProductWarningCodes.Select(pwc => (ProductWarningCodeDataContract)pwc.Clone()).ToArray() : null,
                InventoryManaged= this.InventoryManaged,
                FeeCode = this.FeeCode,
                FeeSession = this.FeeSession
            };
        }
    }
}
