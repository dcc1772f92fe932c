/*
 * Third-party supplier export filter that adds a ThirdPartyUniqueId attribute to the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ThirdPartySupplierExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ThirdPartyUniqueId { get; set; }
	}

}
