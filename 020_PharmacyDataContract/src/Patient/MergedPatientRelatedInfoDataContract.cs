/*
 * Records one piece of information tied to a merged patient: the merged patient's id, the info's
 * unique id and type, and an optional referenced info unique id. Clone copies every property, the
 * inherited identifiers included.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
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

        [DataMember]
        public Guid? ReferencedMergedInfoUniqueId { get; set; }

        /// <summary>
        /// Not a DataMember, so it is left out of serialization, yet Clone still copies it.
        /// </summary>
        public long? DestinationMergedInfoId {
            get; set;
        }

        public object Clone()
        {
            return new MergedPatientRelatedInfoDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                MergedPatientId = MergedPatientId,
                MergedInfoUniqueId = MergedInfoUniqueId,
                MergedInfoType = MergedInfoType,
                ReferencedMergedInfoUniqueId = ReferencedMergedInfoUniqueId,
                DestinationMergedInfoId = DestinationMergedInfoId,
            };
        }
    }
}
