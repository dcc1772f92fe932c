/*
 * Codeset export filter that adds a ReferenceUniqueId attribute to the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class CodesetExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid ReferenceUniqueId { get; set; }
	}

}
