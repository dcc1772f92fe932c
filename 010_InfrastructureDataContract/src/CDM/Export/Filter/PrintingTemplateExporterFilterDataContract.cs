/*
 * Printing template filter with an All flag and a template name, both written as XML attributes.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class PrintingTemplateExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public bool All { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
    }
}
