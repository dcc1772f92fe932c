using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Add special consideration request
    /// </summary>
    [DataContract]
    public class AddSpecialConsiderationRequestDataContract
    {
        /// <summary>
        /// The Special Consideration Unique Ids
        /// </summary>
        [DataMember]
        public Guid[] SpecialConsiderationUniqueIds { get; set; }

        /// <summary>
        /// The Special Programs Code
        /// </summary>
        [DataMember]
        public string SpecialProgramsCode { get; set; }

        /// <summary>
        /// The ThirdPartyUniqueId
        /// </summary>
        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }
    }
}
