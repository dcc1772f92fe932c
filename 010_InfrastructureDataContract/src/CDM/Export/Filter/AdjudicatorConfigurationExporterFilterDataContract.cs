/*
 * Export filter narrowed to one third party, whose identifier is written as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class AdjudicatorConfigurationExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid ThirdPartyUniqueId { get; set; }
    }
}
