/*
 * Carries one connected user's session record for DataContract serialization. It holds the tenant,
 * user and application identifiers, the login and workstation, the creation and expiry times, and
 * a state kept as free text.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class ConnectedUserDataContract
    {
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public Guid ApplicationUserUniqueId { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public Guid ApplicationUniqueId { get; set; }

        [DataMember]
        public string WorkstationUniqueId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public DateTime ExpiredDate { get; set; }

        /// <summary>
        /// State is a plain string, so this contract does not restrict it to any set of values.
        /// </summary>
        [DataMember]
        public string State { get; set; }
    }
}
