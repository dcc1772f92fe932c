/*
 * Serializable establishment type record with a localized Name checked by LocalizedStringRequired
 * and LocalizedStringLength(50), whose Clone builds a new instance from Id, UniqueId and Name
 * without calling the inherited Clone overload.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class EstablishmentTypeDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [LocalizedStringRequired]
        [LocalizedStringLength(50)]
        [Display(ResourceType = typeof(Resources.CDM.EstablishmentTypeDataContractRes),
                Name = "Name")]
        public StringDataContract Name { get; set; }

        public object Clone()
        {
            // Name is assigned directly rather than through its Clone, so the copy and the
            // original hold the same StringDataContract instance.
            var dataContract = new EstablishmentTypeDataContract()
            {
                Id = Id,
                UniqueId = UniqueId,
                Name = Name
            };

            return dataContract;
        }
    }
}
