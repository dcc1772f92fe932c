/*
 * Pricing grid export filter that adds a single All flag, which is false when absent.
 */
namespace Infrastructure.DataContract.CDM.Export.Filter
{
	public class PricingGridExporterFilterDataContract : BaseExporterFilterDataContract
	{
		[System.Xml.Serialization.XmlAttribute]
		public bool All { get; set; }
	}
}
