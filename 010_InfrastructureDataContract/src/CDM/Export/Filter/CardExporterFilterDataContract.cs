/*
 * Card export filter that adds a ThirdPartyUniqueId attribute to the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class CardExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ThirdPartyUniqueId { get; set; }
	}
}
