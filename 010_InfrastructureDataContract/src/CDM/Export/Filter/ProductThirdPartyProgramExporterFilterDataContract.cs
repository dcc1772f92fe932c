/*
 * Third-party program export filter keyed by a product third-party coverage unique id, not by a
 * product id.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ProductThirdPartyProgramExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ProductThirdPartyCoverageUniqueId { get; set; }
	}

}
