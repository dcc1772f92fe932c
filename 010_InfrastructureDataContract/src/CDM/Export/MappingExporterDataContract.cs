/*
 * Shapes a mapping record for XML export under the root Mapping. It holds the source's type,
 * version, ids and code, the mapping type and subtype, affected-record counters over several
 * periods and the last used date, all kept as strings. The record is followed by its target
 * entries.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Mapping")]
    public class MappingExporterDataContract : BaseExporterDataContract
    {
        public string SourceType { get; set; }

        public string MappingType { get; set; }

        public string SourceVersion { get; set; }

        public string SourceUniqueId { get; set; }

        public string SourceId { get; set; }

        public string SourceCode { get; set; }

        public string NumberOfAffectedRecords { get; set; }

        public string LastUsedDate { get; set; }

        public string Description { get; set; }

        public string NumberOfAffectedRecordsLastYear { get; set; }

        public string NumberOfAffectedRecordsLast6Month { get; set; }

        public string NumberOfAffectedRecordsLast2Year { get; set; }

        public string Deleted { get; set; }

        public string ResetToDefault { get; set; }

        public string MappingSubType { get; set; }

        /// <summary>
        /// Each target is written as a MappingTarget element inside a MappingTargets wrapper, with
        /// no extra XML namespace on the items.
        /// </summary>
        [XmlArrayItem("MappingTarget")]
        public MappingTargetExporterDataContract[] MappingTargets { get; set; }
    }

    public class MappingAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
