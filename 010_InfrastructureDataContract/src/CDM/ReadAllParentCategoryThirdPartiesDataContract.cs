/*
 * Carries the parameters for reading parent categories of a third party within a province,
 * optionally under one parent category, with two switches about special considerations.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadAllParentCategoryThirdPartiesDataContract
    {
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public EnumCanadaProvince CurrentContextProvince { get; set; }

        [DataMember]
        public bool ReadParentWithSpecialConsiderations { get; set; }

        /// <summary>
        /// Null when no parent category is given.
        /// </summary>
        [DataMember]
        public Guid? ParentCategoryUniqueId{ get; set; }

        [DataMember]
        public bool ReadUncategorizedSpecialConsiderations { get; set; }
    }
}
