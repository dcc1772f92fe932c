/*
 * Serializable link record holding a link type plus nullable ids and Guids, and able to copy
 * itself through Clone.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class EntityLinkDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public EnumLinkType LinkType { get; set; }

        [DataMember]
        public long? PrescriptionSourceId { get; set; }

        [DataMember]
        public long? TransferId { get; set; }

        [DataMember]
        public long? ProfessionalServiceId { get; set; }

        [DataMember]
        public long? PrescriptionServiceId { get; set; }

        [DataMember]
        public Guid? ServiceUniqueId { get; set; }

        [DataMember]
        public Guid? LinkUniqueId { get; set; }


        // Clone Function
        public object Clone()
        {
            // Copies Id and UniqueId from DataContractBase and every property declared here into a
            // new instance; the declared ids and Guids are nullable value types, so the copy
            // shares none of them with the original. A property added later must also be added
            // here, or clones will drop it.
            return new EntityLinkDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                LinkType = LinkType,
                PrescriptionSourceId = PrescriptionSourceId,
                TransferId = TransferId,
                ProfessionalServiceId = ProfessionalServiceId,
                PrescriptionServiceId = PrescriptionServiceId,
                ServiceUniqueId = ServiceUniqueId,
                LinkUniqueId = LinkUniqueId
            };
        }
    }
}
