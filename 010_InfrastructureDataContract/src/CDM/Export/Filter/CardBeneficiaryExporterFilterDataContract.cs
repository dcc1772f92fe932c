/*
 * Card beneficiary export filter that adds a CardUniqueId attribute to the base fields.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class CardBeneficiaryExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public System.Guid CardUniqueId { get; set; }
	}
}
