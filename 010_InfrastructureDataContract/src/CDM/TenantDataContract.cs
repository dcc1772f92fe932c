using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Tenant Data Contract
    /// </summary>
    [DataContract]
    public class TenantDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Tenant purge keyword
        /// </summary>
        public const string TenantPurgeKeyword = "(PURGE)";

        /// <summary>
        /// The tenant identifier.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = "TenantId")]
        [Required(ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.TenantId_is_required))]
        public new long Id
        {
            // The getter and setter forward to the base Id so that this property and the base
            // property always hold the same value; the property is redeclared only to carry its
            // own data member, import and validation attributes.
            get => base.Id;
            set => base.Id = value;
        }

        /// <summary>
        /// Gets or sets the name of the pharmacy.
        /// </summary>
        /// <value>
        /// The name of the pharmacy.
        /// </value>
        [DataMember]
        [StandardImportField]
        [StringLength(50, ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.Name_MaximumLength))]
        [Required(ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.Name_is_required))]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [DataMember]
        public TenantTypeDataContract TenantType { get; set; }

        /// <summary>
        /// Gets or sets the parent tenant identifier.
        /// </summary>
        /// <value>
        /// The parent tenant identifier.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = nameof(TenantDataContractRes.ParentTenantId))]
        public long? ParentId { get; set; }

        /// <summary>
        /// Gets or sets the establishment.
        /// </summary>
        /// <value>
        /// The establishment.
        /// </value>
        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        /// <summary>
        /// Gets or sets the pharmacy application node
        /// </summary>
        /// <value>
        /// The application node of pharmacy
        /// </value>
        [DataMember]
        public ApplicationNodeDataContract ApplicationNode { get; set; }

        /// <summary>
        /// Gets or sets the external pharmacy identifier.
        /// </summary>
        /// <value>
        /// The external pharmacy identifier.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Required(ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.EstablishmentIndexRequired))]
        [RegularExpression("^([A-Za-z]|[0-9])+$", ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.IndexNotValid))]
        [StringLength(8, ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.Index_MaximumLength))]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = "Index")]
        public string PharmacyIndex { get; set; }

        /// <summary>
        /// Gets or sets the pharmacy accreditation.
        /// </summary>
        /// <value>
        /// The pharmacy accreditation.
        /// </value>
        [DataMember]
        [StandardImportField]
        [DisplayFormat(DataFormatString = "#0")]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = "Accreditation")]
        [RegularExpression(@"^\d{6}$", ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.AccreditationNotValid))]
        public string PharmacyAccreditation { get; set; }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        /// <value>
        /// The time zone.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = nameof(TenantDataContractRes.TimeZone))]
        public EnumTimeZone TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [DataMember]
        [StandardImportField]
        public TenantStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the last update status.
        /// </summary>
        /// <value>
        /// The last update status.
        /// </value>
        [DataMember]
        [StandardImportField]
        public DateTime? LastStatusChange { get; set; }

        /// <summary>
        /// Gets or sets the last update Description.
        /// </summary>
        /// <value>
        /// The last update Description.
        /// </value>
        [DataMember]
        [StandardImportField]
        [StringLength(1024, ErrorMessageResourceType = typeof(TenantDataContractRes), ErrorMessageResourceName = nameof(TenantDataContractRes.Description_MaximumLength))]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets if record is in Active (Used for full text search).
        /// </summary>
        /// <value>
        /// Active.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(TenantDataContractRes), Name = nameof(TenantDataContractRes.Active))]
        public bool Active { get; set; }
        
        #region Override object methods

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned object</returns>
        public new object Clone()
        {
            // Nested contracts are cloned through their own Clone, so the copy shares no
            // establishment, type or node with the original. A null nested contract stays null in
            // the copy. Strings, enums and dates are copied as they are.
            return new TenantDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                ParentId = ParentId,
                PharmacyAccreditation = PharmacyAccreditation,
                PharmacyIndex = PharmacyIndex,
                Establishment = (EstablishmentDataContract)Establishment?.Clone(),
                Deleted = Deleted,
                Name = Name,
                TenantType = (TenantTypeDataContract)TenantType?.Clone(),
                ApplicationNode = (ApplicationNodeDataContract)ApplicationNode?.Clone(),
                TimeZone = TimeZone,
                Status = Status,
                LastStatusChange = LastStatusChange,
                Description = Description,
                Active = Active
            };
        }
        #endregion
    }
}
