/*
 * Shared fields of every export filter element, each written by XmlSerializer as an XML attribute
 * rather than a child element. Unset Guid, DateTime and bool values are still written with their
 * defaults, because value types cannot be null.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public string Comment { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public System.Guid UniqueId { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public System.DateTime DateFrom { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public System.DateTime DateTo { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public Infrastructure.DataContract.Enum.CdmExportLayout Layout { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool PersonalizedOnly { get; set; }
	}

}
