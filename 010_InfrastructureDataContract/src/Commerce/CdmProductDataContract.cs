/*
 * Describes one product and pack as exchanged over the web API: names, strength, form, quantity
 * and unit, identifiers and codes, supplier and manufacturer links, class and schedule,
 * priorities, an Rx quantity and size level, flags, and a list of classifications. Every member is
 * a serialized data member labelled from the product resource class, and IsRequired marks which
 * members must appear in serialized input. Nothing here computes or checks values, so any rule
 * beyond presence belongs to the code that fills or reads the object.
 */
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce {
    [DataContract]
    public class CdmProductDataContract : CommerceDataContractBase {
        /// <summary>
        /// Does nothing, so field defaults apply: bools start false and nullable members start
        /// null.
        /// </summary>
        public CdmProductDataContract() { }

        /// <summary>
        /// IsRequired = true makes DataContractSerializer reject input that lacks this element. It
        /// does not forbid an empty or null string once the element is present.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Name")]
        public string Name { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Strength")]
        public string Strength { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "FormCode")]
        public string FormCode { get; set; }

        /// <summary>
        /// Required and non-nullable, so the element must be present, and a value of 0 is still
        /// accepted.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Quantity")]
        public decimal Quantity { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "UnitName")]
        public string UnitName { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Manufacturer")]
        public string Manufacturer { get; set; }

        /// <summary>
        /// Identifier and IdentifierType are separate strings, and nothing here ties one to the
        /// other, so either may be set without the other.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Identifier")]
        public string Identifier { get; set; }
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "IdentifierType")]
        public string IdentifierType { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "UPC")]
        public string UPC { get; set; }

        /// <summary>
        /// The nullable Guid ids here (supplier, product, pack) let an absent link stay null
        /// instead of becoming Guid.Empty.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "SupplierUniqueId")]
        public Guid? SupplierUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "SupplierCode")]
        public string SupplierCode { get; set; }

        /// <summary>
        /// Enum members such as Class and Schedule are nullable, so a missing value stays null
        /// rather than falling back to the enum's zero member.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Class")]
        public ProductClass? Class { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Refrigerated")]
        public bool? Refrigerated { get; set; }


        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "ProductUniqueId")]
        public Guid? ProductUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "PackUniqueId")]
        public Guid? PackUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "ManufacturerCode")]
        public string ManufacturerCode { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Description")]
        public string Description { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "GenericCode")]
        public string GenericCode { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "GenericName")]
        public string GenericName { get; set; }

        /// <summary>
        /// Indivisible and Active are required plain bools: the element must be present, and false
        /// is a real value, not a missing one.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Indivisible")]
        public bool Indivisible { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Active")]
        public bool Active { get; set; }

        /// <summary>
        /// Required yet nullable, so the element has to appear in the input but may carry a nil
        /// value, and readers must still handle null.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "SizeLevel")]
        public PackSizeLevel? SizeLevel { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "PreviousUPC")]
        public string PreviousUPC { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Schedule")]
        public StandardSchedule? Schedule { get; set; }

        /// <summary>
        /// The three priorities are nullable Int16 values, and nothing here bounds or orders them.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "PublicInsurerPriority")]
        public Int16? PublicInsurerPriority { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "PrivateInsurerPriority")]
        public Int16? PrivateInsurerPriority { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "PackPriority")]
        public Int16? PackPriority { get; set; }

        /// <summary>
        /// The display resource key is RxUnit, while the property, and so the serialized member
        /// name, is RxUnitName. Renaming either one must keep this mapping in mind.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "RxUnit")]
        public string RxUnitName { get; set; }

        /// <summary>
        /// RxQuantity and RxSizeLevel are optional, unlike Quantity and SizeLevel, which are
        /// required.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "RxQuantity")]
        public decimal? RxQuantity { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "RxSizeLevel")]
        public PackSizeLevel? RxSizeLevel { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Generic")]
        public bool? Generic { get; set; }

        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Favorite")]
        public bool? Favorite { get; set; }

        /// <summary>
        /// Neither required nor nullable, so input without this element leaves it false, which
        /// cannot be told apart from an explicit false.
        /// </summary>
        [Attributes.WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "HasProvincialCoverage")]
        public bool HasProvincialCoverage { get; set; }

        /// <summary>
        /// No constructor creates this list, so it stays null unless it is set or present in the
        /// input. Readers must check for null before iterating.
        /// </summary>
        [Attributes.WebApi]
        [DataMember]
        [Display(ResourceType = typeof(Resources.Commerce.ProductDataContractRes), Name = "Classifications")]
        public List<CdmClassificationDataContract> Classifications { get; set; }




    }
}
