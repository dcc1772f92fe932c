/*
 * Request for login information by workstation id and username, with a multi-tenant flag and two
 * tenant overrides.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadLoginInformationDataContract
    {
        [DataMember]
        public Guid? WorkstationUniqueId { get; set; }

        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public bool MultiTenantConfiguration { get; set; }

        /// <summary>
        /// TenantIdOverride is a non-nullable int, so an unset value arrives as 0, while
        /// TenantUniqueIdOverride can be null.
        /// </summary>
        [DataMember]
        public int TenantIdOverride { get; set; }

        [DataMember]
        public Guid? TenantUniqueIdOverride { get; set; }
    }
}
