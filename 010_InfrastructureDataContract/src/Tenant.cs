using System;
using System.Runtime.Serialization;
using System.Security.Claims;
using Infrastructure.DataContract.Claims;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// The tenant (pharmacy) that a call or a workflow runs for, taken from the user context or
    /// from the claims of the caller.
    /// </summary>
    [DataContract]
    public class Tenant : ITenant
    {
        #region Constructors

        public Tenant(short id, string name)
        {
            Id = id;
            Name = name;
        }

        public Tenant(short id, Guid uniqueId, string name)
            : this(id, name)
        {
            UniqueId = uniqueId;
        }

        /// <summary>
        /// Takes the tenant of the user context; a null context gives an empty tenant.
        /// </summary>
        public Tenant(IUserContextBase userContext)
        {
            if (userContext != null)
            {
                Id = userContext.TenantId;
                UniqueId = userContext.TenantUniqueId;
                Name = userContext.TenantName;
            }
        }

        /// <summary>
        /// Reads the tenant claims; a missing identity or claim leaves that value empty.
        /// </summary>
        public Tenant(ClaimsIdentity identity)
        {
            if (identity == null)
            {
                return;
            }

            short id;
            Claim claim = identity.FindFirst(ClaimType.TenantId);
            if (claim != null && short.TryParse(claim.Value, out id))
            {
                Id = id;
            }

            Guid uniqueId;
            claim = identity.FindFirst(ClaimType.TenantUniqueId);
            if (claim != null && Guid.TryParse(claim.Value, out uniqueId))
            {
                UniqueId = uniqueId;
            }

            claim = identity.FindFirst(ClaimType.TenantName);
            Name = claim?.Value;
        }

        #endregion

        #region Properties

        [DataMember]
        public short Id { get; private set; }

        [DataMember]
        public Guid UniqueId { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        #endregion

        public object Clone()
        {
            return new Tenant(Id, UniqueId, Name);
        }
    }
}
