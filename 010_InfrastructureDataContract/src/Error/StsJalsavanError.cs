/*
 * Extends JalsavanError with a tenant id and a flag for whether a PIN is required, both
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class StsJalsavanError : JalsavanError
    {
        [DataMember]
        public short TenantId { get; set; }

        [DataMember]
        public bool IsPinRequired { get; set; }
    }
}
