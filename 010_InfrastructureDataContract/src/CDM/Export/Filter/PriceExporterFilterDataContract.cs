/*
 * Price export filter with optional selectors by pack id, product id, UPC, identifier and price
 * type. PriceType stays a raw string, and ExcludeUniqueId reads false when absent.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PriceExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid PackUniqueId { get; set; }
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductUniqueId { get; set; }
		[System.Xml.Serialization.XmlAttribute]
		public string Upc { get; set; }
		[System.Xml.Serialization.XmlAttribute]
		public string Identifier { get; set; }
		[System.Xml.Serialization.XmlAttribute]
		public string PriceType { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool ExcludeUniqueId { get; set; }
	}

}
