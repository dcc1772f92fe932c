/*
 * Export filter narrowed to one allergen type, whose identifier is written as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class AllergenTypeDetailExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid AllergenTypeUniqueId { get; set; }
    }
}
