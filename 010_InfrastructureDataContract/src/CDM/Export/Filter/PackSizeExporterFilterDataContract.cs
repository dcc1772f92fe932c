/*
 * PackSize export filter that adds a pack unique id, written as an XML attribute, to the base
 * fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PackSizeExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid PackUniqueId { get; set; }
	}

}
