/*
 * Product coverage export filter keyed by a ProductUniqueId attribute on top of the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ProductThirdPartyCoverageExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductUniqueId { get; set; }
	}
}
