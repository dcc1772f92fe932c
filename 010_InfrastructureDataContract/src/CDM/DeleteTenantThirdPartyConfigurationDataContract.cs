/*
 * Names one tenant and one third party by Guid, the pair of keys for the configuration to delete,
 * and marks both as Required DataMembers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DeleteTenantThirdPartyConfigurationDataContract : DataContractBase
    {
        [DataMember]
        [Required]
        public Guid TenantUniqueId { get; set; }

        [DataMember]
        [Required]
        public Guid ThirdPartyUniqueId { get; set; }
    }
}
