/*
 * Domain export filter with an All flag that is written as an XML attribute.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class DomainExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public bool All { get; set; }
    }
}
