using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// PersonalRelationship Data Contract
    /// </summary>
    [DataContract]
    public class PersonalRelationshipDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        [StandardImportField]
        public StringDataContract Name { get; set; }
    }
}
