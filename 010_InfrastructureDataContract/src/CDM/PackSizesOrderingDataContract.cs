/*
 * Flattens one pack size into an ordering row: identifiers for the pack size, pack and product,
 * their active flags, descriptive product text, supplier and manufacturer codes and names, and
 * optional ordering quantities.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Validator;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary exception, needs to be adjusted on 1-Cloud R3.")]
    [DataContract]
    public class PackSizesOrderingDataContract
    {
        [DataMember]
        public Guid PackSizeUniqueId { get; set; }

        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public decimal PackSizeQuantity { get; set; }

        [DataMember]
        public bool PackActive { get; set; }

        [DataMember]
        public bool ProductActive { get; set; }

        [DataMember]
        public string DIN { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string ProductGenericName { get; set; }

        /// <summary>
        /// Nullable, so a row can carry no legal status; it is the only member in this class with
        /// the EnumValueExists validator.
        /// </summary>
        [DataMember]
        [EnumValueExists]
        public StandardLegalStatus? StandardLegalStatus { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public string Upc { get; set; }

        [DataMember]
        public string SupplierCode { get; set; }

        [DataMember]
        public string UnitName { get; set; }

        /// <summary>
        /// QtyToOrder and the minimum and maximum required quantities are nullable decimals, so an
        /// unset quantity is kept distinct from zero.
        /// </summary>
        [DataMember]
        public decimal? QtyToOrder { get; set; }

        [DataMember]
        public string ManufacturerCode { get; set; }

        [DataMember]
        public string SupplierName { get; set; }

        [DataMember]
        public string ManufacturerName { get; set; }

        /// <summary>
        /// These fields are separate from SupplierCode and SupplierName, so the supplier to order
        /// from can differ from the row's listed supplier.
        /// </summary>
        [DataMember]
        public string SupplierToOrderCode { get; set; }

        [DataMember]
        public string SupplierToOrderName { get; set; }
        
        /// <summary>
        /// Nullable; when set, it names the pack size to order, which can differ from
        /// PackSizeUniqueId.
        /// </summary>
        [DataMember]
        public Guid? PackSizeToOrderUniqueId { get; set; }

        [DataMember]
        public decimal? MinimumQtyRequired { get; set; }

        [DataMember]
        public decimal? MaximumQtyRequired { get; set; }

        [DataMember]
        public short? SupplierPriority { get; set; }
    }
}
