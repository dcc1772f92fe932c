/*
 * Product warning code filter narrowed to one product, whose identifier is written as an XML
 * attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class ProductWarningCodeExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid ProductUniqueId { get; set; }
    }
}
