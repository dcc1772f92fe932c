/*
 * Exports a pack unit with a bilingual name, a type and a deleted flag; its paired reference type
 * carries only base members, for use by other contracts.
 */
using Infrastructure.DataContract.Common;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("PackUnit")]
    public class PackUnitExporterDataContract : BaseExporterDataContract
    {
        public StringExporterDataContract Name { get; set; }
        public string Type { get; set; }
        public string Deleted { get; set; }
    }

    public class PackUnitAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
