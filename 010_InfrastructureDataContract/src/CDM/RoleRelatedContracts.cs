using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represents access to a particular feature in the DataAccess application. 
    /// </summary>
    [DataContract]
    public class RoleAccessDataContract : CdmDataContractBase
    {

        #region Datamembers

        /// <summary>
        /// Gets the ID of the associated role.
        /// </summary>
        [DataMember]
        [StandardImportField(Aliases = new[] { "Role" }, AttributeNameForValue = new[] { "UniqueId" })]
        public Guid RoleUniqueId { get; set; }

        /// <summary>
        /// Gets the tenant level to which this access arises.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(RoleAccessDataContractRes), Name = "TenantLevel")]
        [Validator.EnumValueExists]
        public StandardTenantType TenantLevel { get; set; }

        /// <summary>
        /// Gets how the access is implemented.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Validator.EnumValueExists]
        public RoleAccessApplication Application { get; set; }
        /// <summary>
        /// Gets the feature local accessor
        /// </summary>
        [DataMember]
        [StandardImportField]
        public short Feature { get; set; }

        /// <summary>
        /// Gets the access level
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(RoleAccessDataContractRes), Name = "AccessLevel")]
        [Validator.EnumValueExists]
        public RoleAccessLevel AccessLevel { get; set; }

        /// <summary>
        /// Gets whether this role access is on the root, in the persistence for the tenant level.
        /// </summary>
        [DataMember]
        public bool IsRoot { get; set; }


        /// <summary>
        /// Gets whether this role access is on the current tenant level.
        /// </summary>
        [DataMember]
        public bool IsCurrentLevel { get; set; }
        #endregion

        [DataMember]
        public Guid RoleCodeUniqueId { get; set; }

        [DataMember]
        public Guid AccessTypeUniqueId { get; set; }
    }

    /// <summary>
    /// Represents a role in the DataAccess application. 
    /// </summary>
    [DataContract]
    public class RoleDataContract : CdmDataContractBase
    {
        #region Datamembers

        /// <summary>
        /// Gets the role name.
        /// </summary>
        [DataMember]
        [Validator.LocalizedStringRequired()]
        [Validator.LocalizedStringLength(50)]
        [StandardImportField]
        [Display(ResourceType = typeof(RoleDataContractRes), Name = "Name")]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets the tenant level at which this role is defined.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(RoleDataContractRes), Name = "TenantLevel")]
        [Validator.EnumValueExists]
        public StandardTenantType TenantLevel { get; set; }

        /// <summary>
        /// Gets the accesses list of the role.
        /// </summary>
        [DataMember]
        public RoleAccessDataContract[] AccessList { get; set; }
        
        /// <summary>
        /// Gets whether this role is inherited or not.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(RoleDataContractRes), Name = "Inherited")]
        public bool Inherited { get; set; }

        /// <summary>
        /// Gets whether this role is on the root, in the persistence for the tenant level.
        /// </summary>
        [DataMember]
        public bool IsRoot { get; set; }


        /// <summary>
        /// Gets whether this role is on the current tenant level.
        /// </summary>
        [DataMember]
        public bool IsCurrentLevel { get; set; }
        #endregion
    }
}
