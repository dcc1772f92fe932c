/*
 * Health professional specialty filter narrowed by one professional's identifier, which is written
 * as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class HealthProfessionalSpecialtyExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid HealthProfessionalUniqueId { get; set; }
    }
}
