/*
 * Mapping export filter made of an All flag and three text criteria, all written as XML
 * attributes. A null string leaves its attribute out of the output.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class MappingExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public bool All { get; set; }
        [XmlAttribute]
        public string MappingType { get; set; }
        [XmlAttribute]
        public string SourceType { get; set; }
        [XmlAttribute]
        public string SourceVersion { get; set; }
    }
}
