/*
 * Returns product information for a set of requested product Guids as flat arrays, one per kind of
 * information. Each array element is a small contract pairing a ProductUniqueId with one piece of
 * data, so everything about one product is found by matching that Guid across the arrays rather
 * than through nesting. An array left unset stays null after deserialization.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ProductsInformationsDataContract
    {
        /// <summary>
        /// Product Guids named in the request.
        /// </summary>
        [DataMember]
        public Guid[] ProductUniqueIdsRequested { get; set; }

        [DataMember]
        public ProductInformationLegalStatus[] LegalStatuses { get; set; }

        [DataMember]
        public ProductInformationManufacturer[] Manufacturers { get; set; }

        [DataMember]
        public ProductInformationGenericName[] GenericNames { get; set; }

        [DataMember]
        public ProductInformationName[] ProductInformationNames { get; set; }

        /// <summary>
        /// Per-product category groups; each element carries its own array of categories.
        /// </summary>
        [DataMember]
        public ProductInformationCategories[] Categories { get; set; }

        [DataMember]
        public ProductInformationAhfsClasses[] AhfsClasses { get; set; }

        [DataMember]
        public ProductInformationIdentifier[] ProductIdentifiers { get; set; }

        [DataMember]
        public ProductInformationAppearance[] ProductAppearances { get; set; }

        [DataMember]
        public ProductInformationSpecialPrograms[] ProductSpecialPrograms { get; set; }

        [DataMember]
        public ProductInformationSpecialConsiderations[] ProductSpecialConsiderations { get; set; }

        [DataMember]
        public ProductInformationImages[] ProductImages { get; set; }
    }

    /// <summary>
    /// Pairs a product with one special program and that program's type.
    /// </summary>
    [DataContract]
    public class ProductInformationSpecialPrograms
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public SpecialProgramDataContract SpecialProgram { get; set; }

        [DataMember]
        public SpecialProgramTypeDataContract SpecialProgramType { get; set; }
    }

    /// <summary>
    /// Pairs a product with one image.
    /// </summary>
    [DataContract]
    public class ProductInformationImages
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public ProductImageDataContract ProductImage { get; set; }
    }

    /// <summary>
    /// Pairs a product with one special consideration.
    /// </summary>
    [DataContract]
    public class ProductInformationSpecialConsiderations
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public SpecialConsiderationDataContract SpecialConsideration { get; set; }
    }

    /// <summary>
    /// Unlike most of these entries it carries an array, so one entry can hold several categories
    /// for its product.
    /// </summary>
    [DataContract]
    public class ProductInformationCategories
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public ProductCategory[] Categories { get; set; }
    }

    /// <summary>
    /// Class values kept as plain strings, several per entry.
    /// </summary>
    [DataContract]
    public class ProductInformationAhfsClasses
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public string[] AhfsClasses { get; set; }
    }

    /// <summary>
    /// Localized generic name and appearance text for a product.
    /// </summary>
    [DataContract]
    public class ProductInformationGenericName
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public StringDataContract Name { get; set; }

        [DataMember]
        public StringDataContract Appearance { get; set; }
    }

    /// <summary>
    /// Localized name, strength, form and form abbreviation for a product.
    /// </summary>
    [DataContract]
    public class ProductInformationName
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public StringDataContract Name { get; set; }

        [DataMember]
        public StringDataContract Strength { get; set; }

        [DataMember]
        public StringDataContract Form { get; set; }

        [DataMember]
        public StringDataContract FormAbbreviation { get; set; }
    }

    /// <summary>
    /// Pairs a product with one manufacturer; with this shape, several manufacturers for one
    /// product would take several entries sharing the same ProductUniqueId.
    /// </summary>
    [DataContract]
    public class ProductInformationManufacturer
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public ManufacturerDataContract Manufacturer { get; set; }
    }

    /// <summary>
    /// Pairs a product with its StandardLegalStatus value.
    /// </summary>
    [DataContract]
    public class ProductInformationLegalStatus
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public StandardLegalStatus LegalStatus { get; set; }
    }

    /// <summary>
    /// Pairs a product with one product identifier contract.
    /// </summary>
    [DataContract]
    public class ProductInformationIdentifier
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public ProductIdentifierDataContract ProductIdentifier { get; set; }
    }

    /// <summary>
    /// Localized appearance text for a product.
    /// </summary>
    [DataContract]
    public class ProductInformationAppearance
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public StringDataContract Appearance { get; set; }
    }

    /// <summary>
    /// Flags whether a product has an inventory device, keyed by ProductUniqueId like the other
    /// entries.
    /// </summary>
    [DataContract]
    public class ProductInformationInventoryDevice
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public bool HasInventoryDevice { get; set; }
    }
}
