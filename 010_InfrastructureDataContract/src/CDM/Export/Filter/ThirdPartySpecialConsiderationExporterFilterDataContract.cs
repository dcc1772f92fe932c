/*
 * Third-party special consideration export filter that adds a ThirdPartyUniqueId attribute to the
 * base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class ThirdPartySpecialConsiderationExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ThirdPartyUniqueId { get; set; }
	}
}
