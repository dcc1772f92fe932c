/*
 * Carries one access entry for an application user's tenant link: an application, a numeric
 * feature and an access level, plus a reset flag.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped here for simplicity")]
    [DataContract]
    public class ApplicationUserTenantAccessDataContract : CdmDataContractBase
    {
        [DataMember]
        public Guid ApplicationUserTenantUniqueId { get; set; }

        [DataMember]
        public RoleAccessApplication Application { get; set; }

        /// <summary>
        /// Feature is a plain short, not an enum, so no enum type limits which values travel in it.
        /// </summary>
        [DataMember]
        public short Feature { get; set; }

        [DataMember]
        public RoleAccessLevel AccessLevel { get; set; }

        [DataMember]
        public bool ResetValue { get; set; }
    }
}
