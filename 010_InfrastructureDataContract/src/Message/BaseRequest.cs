/*
 * Minimal request base whose only serialized field is the responsible pharmacist id.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Message
{
    [DataContract]
    public class BaseRequest
    {
        [DataMember]
        public Guid ResponsiblePharmacistId { get; set; }
    }
}
