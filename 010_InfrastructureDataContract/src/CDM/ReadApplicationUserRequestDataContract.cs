using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Read application user request datacontract
    /// </summary>
    [DataContract]
    public class ReadApplicationUserRequestDataContract
    {
        /// <summary>
        /// Application user uniqueId
        /// </summary>
        [DataMember]
        public Guid ApplicationUserUniqueId { get; set; }
        /// <summary>
        ///  Read terms and condition properties
        /// </summary>
        [DataMember]
        public bool ReadTermsAndConditions { get; set; }
    }
}
