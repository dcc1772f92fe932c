/*
 * Product classification export filter that adds a ProductUniqueId attribute to the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ProductClassificationExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductUniqueId { get; set; }
	}

}
