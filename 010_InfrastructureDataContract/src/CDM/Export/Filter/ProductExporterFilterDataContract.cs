/*
 * Product export filter that adds a free-text Criteria attribute to the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ProductExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public string Criteria { get; set; }
	}
}
