/*
 * Quantity-based price export filter with optional selectors for pack id, product id, UPC and
 * identifier. Quantity is kept as unparsed text, and the two booleans stay false unless their
 * attributes say true.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PriceByQuantityExporterFilterDataContract : BaseExporterFilterDataContract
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
		public string Quantity { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool ExcludeUniqueId { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IncludeAllPackSizePrices { get; set; }
	}
}
