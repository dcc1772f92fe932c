/*
 * Filter for packs within a products group, narrowed by the group identifier, which is written as
 * an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class ProductsGroupPackExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid ProductsGroupUniqueId { get; set; }
    }
}
