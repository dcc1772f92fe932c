/*
 * Stores an optional creation and expiry time, taken from a security token or given directly, and
 * IsValid checks whether the current UTC time lies between them.
 */
using System;
using System.IdentityModel.Tokens;

namespace Infrastructure.DataContract.Data
{
    [Serializable]
    public class Lifetime
    {
        public DateTime? Created { get; private set; }
        public DateTime? Expired { get; private set; }

        /// <summary>
        /// A null token produces a window whose two ends are separate DateTime.UtcNow readings
        /// taken an instant apart.
        /// </summary>
        public Lifetime(SecurityToken securityToken)
            : this(securityToken != null ? securityToken.ValidFrom : DateTime.UtcNow, securityToken != null ? securityToken.ValidTo : DateTime.UtcNow)
        {
        }

        public Lifetime(DateTime created, DateTime expire)
            : this(new DateTime?(created), new DateTime?(expire))
        {
        }

        public Lifetime(DateTime? created, DateTime? expire)
        {
            Created = created;
            Expired = expire;
        }

        /// <summary>
        /// Validating if the lifetime is still valid.
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            DateTime utcNow = DateTime.UtcNow;
            if (Created.HasValue && Created.Value > utcNow)
            {
                return false;
            }
            if (Expired.HasValue && Expired.Value < utcNow)
            {
                return false;
            }
            if (Created.HasValue && Expired.HasValue)
            {
                return Created.Value < Expired.Value;
            }
            return false;
        }
    }
}
