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
    /// Tenant Type Data Contract
    /// </summary>
    [DataContract]
    public class TenantTypeDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(TenantTypeDataContractRes), Name = nameof(TenantTypeDataContractRes.Name))]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the tenant type.
        /// </summary>
        /// <value>
        /// The tenant type.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(TenantTypeDataContractRes), Name = nameof(TenantTypeDataContractRes.TenantType))]
        [EnumValueExists]
        public StandardTenantType? StandardTenantType { get; set; }

        #region Override object methods

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>The cloned object</returns>
        public new object Clone()
        {
            // Name is a localized StringDataContract, so it is cloned rather than shared. A copy
            // that shared it would change along with the original when one language's text was
            // edited. A null Name stays null.
            return new TenantTypeDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Deleted = Deleted,
                Name = (StringDataContract)Name?.Clone(),
                StandardTenantType = StandardTenantType
            };
        }
        #endregion
    }
}
