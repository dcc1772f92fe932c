/*
 * Export filter for compound recipe ingredients, narrowed by the parent recipe identifier, which
 * is written as an XML attribute.
 */
using System;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export.Filter
{
    public class CompoundRecipeIngredientExporterFilterDataContract : BaseExporterFilterDataContract
    {
        [XmlAttribute]
        public Guid CompoundRecipeUniqueId { get; set; }
    }
}
