/*
 * Pack export filter that can narrow results by UPC text or by a product unique id.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PackExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public string UPC { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductUniqueId { get; set; }
	}
}
