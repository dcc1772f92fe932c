/*
 * Records one piece of information merged into a patient, by merged patient id, merged item id and
 * kind, and can copy itself.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class MergedPatientRelatedInfoDataContract : DataContractBase, ICloneable
    {

        [DataMember]
        public long MergedPatientId { get; set; }

        [DataMember]
        public Guid MergedInfoUniqueId { get; set; }

        [DataMember]
        public MergedInfoType MergedInfoType { get; set; }

        /// <summary>
        /// Clone copies Id and UniqueId from the base plus the three merge fields; a property added
        /// later is not copied unless it is listed here too.
        /// </summary>
        public object Clone()
        {
            return new MergedPatientRelatedInfoDataContract {
                Id = Id,
                UniqueId = UniqueId,
                MergedPatientId = MergedPatientId, 
                MergedInfoUniqueId= MergedInfoUniqueId,
                MergedInfoType = MergedInfoType
            };
        }
    }
}
