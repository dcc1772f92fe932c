/*
 * Data contract for a compounding detail, with a required localized name of up to 250 characters
 * and an optional standard detail, plus an equality comparer that treats two details as equal when
 * their UniqueId values match, whatever their other fields hold.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [UssIncluded(Name = "CompoundingDetail")]
    [DataContract]
    public class CompoundingDetailDataContract : CdmDataContractBase
    {
        [DataMember]
        [Display(ResourceType = typeof(CompoundingDetailDataContractRes), Name = "Name")]
        [LocalizedStringRequired]
        [LocalizedStringLength(250)]
        public StringDataContract Name { get; set; }
        [DataMember]
        [Display(ResourceType = typeof(CompoundingDetailDataContractRes), Name = "StandardDetail")]
        [EnumValueExists]
        public StandardCompoundingDetail? StandardDetail { get; set; }
    }

    public class CompoundingDetailDataContractUniqueIdComparer : IEqualityComparer<CompoundingDetailDataContract>
    {
        /// <summary>
        /// The same reference, including two nulls, counts as equal; a single null does not;
        /// otherwise only UniqueId is compared, so two details with different names but the same
        /// UniqueId are equal.
        /// </summary>
        public bool Equals(CompoundingDetailDataContract x, CompoundingDetailDataContract y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }

            return x.UniqueId == y.UniqueId;
        }

        /// <summary>
        /// Hashes UniqueId alone, which keeps the hash consistent with Equals; a null object hashes
        /// to 0 instead of throwing.
        /// </summary>
        public int GetHashCode(CompoundingDetailDataContract obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return obj.UniqueId.GetHashCode();
        }
    }
}
