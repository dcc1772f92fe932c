/*
 * Serializable request that pairs a pre-authorized refill's unique id with a value for the
 * refill's NextContacted flag.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class UpdateNextContactedPreAuthorizedRefillDataContract
    {
        [DataMember]
        public Guid PreAuthorizedRefillUniqueId { get; set; }

        [DataMember]
        public bool NextContacted { get; set; }
    }
}
