/*
 * Workstation export filter with an All flag that is written as an XML attribute.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class WorkStationExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public bool All { get; set; }
    }
}
