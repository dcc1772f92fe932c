using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Reset to default history
    /// </summary>
    [DataContract]
    public class ResetToDefaultHistoryDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets reference unique Id
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [NonEmptyGuid]
        [StandardImportField(Aliases = new [] {"Reference"}, AttributeNameForValue = new[] {"UniqueId"})]
        public Guid ReferenceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets reference name
        /// </summary>
        [DataMember]
        [RecordMeaningful]
        [StandardImportField(Aliases = new [] {"Reference"}, AttributeNameForValue = new[] {"Name"})]
        public string ReferenceName { get; set; }
    }
}
