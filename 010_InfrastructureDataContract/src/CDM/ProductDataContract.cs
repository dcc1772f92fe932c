using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This class represents a Product in the Common Data Model.  It has all atributes that a Product has in CDM and
    /// may be translated to and from common Product object for back-end persistence based on configuration (mapping).  
    /// A product is the generic entity of a drug product or something like a tablet,pill, syringe or any other similar 
    /// thing which can be treated as an Item. In other words a collection of inventory items can be considered as
    /// product. 
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [DataContract]
    public class ProductDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Backing field for ProductPersonalizedDataContract, so the setter can stamp this
        /// product's UniqueId onto the assigned object.
        /// </summary>
        private ProductPersonalizedDataContract _productPersonalizedDataContract;

        /// <summary>
        /// Gets or sets the Product Name
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "Name")]
        [LocalizedStringRequired]
        [LocalizedStringLength(250)]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the Product Manufacturer
        /// </summary>
        [DataMember]
        public ManufacturerDataContract Manufacturer { get; set; }

        /// <summary>
        /// Gets or sets an indicator whether the Product is active or not
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "Active")]
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the ProductPersonalized data contract
        /// </summary>
        [DataMember]
        public ProductPersonalizedDataContract ProductPersonalizedDataContract
        {
            // Returns the stored instance itself, so changes through it show up on this product.
            get
            {
                return _productPersonalizedDataContract;
            }
            // The setter copies UniqueId at assignment time only. If UniqueId changes later, the
            // personalized data keeps the old value until it is assigned again.
            set
            {
                _productPersonalizedDataContract = value;
                // A null value is stored as is and nothing is stamped.
                if (_productPersonalizedDataContract != null)
                    _productPersonalizedDataContract.ProductUniqueId = this.UniqueId;
            }
        }

        /// <summary>
        /// Gets or sets the Product Identifier
        /// </summary>
        [DataMember]
        public ProductIdentifierDataContract ProductIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the Product Configuration
        /// </summary>
        [DataMember]
        public ProductConfigurationDataContract ProductConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the Product Strength
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "Strength")]
        [LocalizedStringLength(50)]
        public StringDataContract Strength { get; set; }

        /// <summary>
        /// Gets or sets the Product GenericName
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "GenericName")]
        [LocalizedStringLength(255)]
        public StringDataContract GenericName { get; set; }

        /// <summary>
        /// Gets or sets the Product Appearance
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "Appearance")]
        [LocalizedStringLength(50)]
        public StringDataContract Appearance { get; set; }

        /// <summary>
        /// Gets or sets the Product Form
        /// </summary>
        [DataMember]
        public FormDataContract Form { get; set; }

        /// <summary>
        /// Gets or sets the product's expiry. If it is null it means
        /// Product does not have expiry
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "Expiry")]
        [Range(1, 999, ErrorMessageResourceType = typeof(ProductDataContractRes), ErrorMessageResourceName = "ExpiryValueOutOfRange")]
        public short? Expiry { get; set; }

        /// <summary>
        /// Gets or sets the unit on which the Product's expiry is based on.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" })]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "ExpiryUnit")]
        [EnumValueExists]
        public EnumExpiryUnit? ExpiryUnit { get; set; }

        /// <summary>
        /// Gets or sets the product's administration route
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "AdministrationRoute")]
        public AdministrationRouteDataContract AdministrationRoute { get; set; }

        /// <summary>
        /// Gets or sets the standard legal status of the Product.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" }, Aliases = new[] { "LegalStatus" })]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "StandardLegalStatus")]
        [EnumValueExists]
        public StandardLegalStatus? StandardLegalStatus { get; set; }

        /// <summary>
        /// Gets or sets the standard schedule of the Product.
        /// </summary>
        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { "Standard" }, Aliases = new[] { "Schedule" })]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "StandardSchedule")]
        [EnumValueExists]
        public StandardSchedule? StandardSchedule { get; set; }

        /// <summary>
        /// Gets or sets the generic code reterived from the import ini file otherwise generate by the system equal to UniqueId
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "GenericCode")]
        [RecordMeaningful]
        public string GenericCode { get; set; }

        /// <summary>
        /// Overrides the default Clone method in order to clone all the contained Product objects.
        /// </summary>
        /// <returns>the cloned ProductDataContract</returns>
        public object Clone()
        {
            // Deep copy: nested contracts are cloned, so editing the copy never touches this
            // instance. Value-type and string members are copied directly.
            var productDataContract = new ProductDataContract();
            // Copies the members declared on the base type first. The personalized contract is
            // assigned after this, so its ProductUniqueId is stamped with the UniqueId that has
            // just been copied.
            Clone(productDataContract);

            // Each reference member is cloned only when non-null. A null member stays null in the
            // copy and does not throw.
            productDataContract.Name = Name != null ? (StringDataContract)Name.Clone() : null;
            productDataContract.Manufacturer = Manufacturer != null ? (ManufacturerDataContract)Manufacturer.Clone() : null;
            productDataContract.Active = Active;
            // Assigned through the property setter rather than the field, so the cloned
            // personalized data is re-stamped with the copy's UniqueId.
            productDataContract.ProductPersonalizedDataContract = ProductPersonalizedDataContract != null ? (ProductPersonalizedDataContract)ProductPersonalizedDataContract.Clone() : null;
            productDataContract.ProductIdentifier = ProductIdentifier != null ? (ProductIdentifierDataContract)ProductIdentifier.Clone() : null;
            productDataContract.ProductConfiguration = ProductConfiguration != null ? (ProductConfigurationDataContract)ProductConfiguration.Clone() : null;
            productDataContract.Strength = Strength != null ? (StringDataContract)Strength.Clone() : null;
            productDataContract.GenericName = GenericName != null ? (StringDataContract)GenericName.Clone() : null;
            productDataContract.Appearance = Appearance != null ? (StringDataContract)Appearance.Clone() : null;
            productDataContract.Form = Form != null ? (FormDataContract)Form.Clone() : null;
            // Expiry, ExpiryUnit and the enum statuses are nullable value types. Assigning copies
            // the value, including null ("no expiry").
            productDataContract.Expiry = Expiry;
            productDataContract.ExpiryUnit = ExpiryUnit;
            productDataContract.AdministrationRoute = AdministrationRoute != null ? (AdministrationRouteDataContract)AdministrationRoute.Clone() : null;
            productDataContract.StandardLegalStatus = StandardLegalStatus;
            productDataContract.StandardSchedule = StandardSchedule;
            // Strings are immutable, so sharing the reference is enough.
            productDataContract.GenericCode = GenericCode;

            return productDataContract;
        }
    }
}
