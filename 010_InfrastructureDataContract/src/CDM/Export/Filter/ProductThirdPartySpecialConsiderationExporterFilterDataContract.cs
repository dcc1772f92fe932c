/*
 * Special consideration export filter keyed by a product third-party coverage unique id, not by a
 * product id.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ProductThirdPartySpecialConsiderationExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductThirdPartyCoverageUniqueId { get; set; }
	}
}
