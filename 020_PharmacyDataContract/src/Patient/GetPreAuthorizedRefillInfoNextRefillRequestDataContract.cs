/*
 * Request naming one pre-authorized refill by unique id to get its next-refill information.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPreAuthorizedRefillInfoNextRefillRequestDataContract
    {
        [DataMember]
        public Guid PreAuthorizedRefillUniqueId { get; set; }
    }
}
