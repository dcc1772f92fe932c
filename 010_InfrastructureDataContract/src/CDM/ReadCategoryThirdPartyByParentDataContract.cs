/*
 * Carries the parameters for reading a third party's categories under a parent category within a
 * province.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadCategoryThirdPartyByParentDataContract : DataContractBase
    {
        [DataMember]
        public Guid ParentUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public EnumCanadaProvince CurrentContextProvince { get; set; }

        /// <summary>
        /// Optional; null leaves the sub-category unspecified, whereas ParentUniqueId, being
        /// non-nullable, is Guid.Empty when unset.
        /// </summary>
        [DataMember]
        public Guid? SubCategoryUniqueId { get; set; }
    }
}
