/*
 * Represents a user session: login, tenant, user id, state, last update time, logout delay and
 * name parts, with read-only helpers derived from them.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class SessionDataContract
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public Guid? TenantUniqueId { get; set; }
        [DataMember]
        public SessionState State { get; set; }
        [DataMember]
        public DateTime LastUpdate { get; set; }
        [DataMember]
        public TimeSpan LogoutDelay { get; set; }
        [DataMember]
        public Guid? UserUid { get; set; }

        [DataMember]
        public PidDescriptor PidDescriptor { get; set; }
        [DataMember]
        public String Surname { get; set; }
        [DataMember]
        public String GivenName { get; set; }

        #region Property

        /// <summary>
        /// Computed and not serialized; a null part concatenates as empty, so GivenName "ann" with
        /// a null Surname gives "ann ".
        /// </summary>
        public String FullName
        {
            get { return GivenName + " " + Surname; }
        }
        public bool IsLocked
        {
            get { return State == SessionState.Lock; }
        }
        /// <summary>
        /// Upper-cases the first letter of each name: GivenName "ann" and Surname "lee" give "AL";
        /// a null or empty name part makes Substring throw.
        /// </summary>
        public String Initial
        {
            get
            {
                return GivenName.Substring(0, 1).ToUpper() + Surname.Substring(0, 1).ToUpper();
            }
        }
        #endregion

        public override string ToString()
        {
            return Username;
        }
    }
}
