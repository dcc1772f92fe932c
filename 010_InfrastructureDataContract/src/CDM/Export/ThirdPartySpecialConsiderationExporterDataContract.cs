/*
 * Links a third party and a special consideration through reference contracts, and adds a category
 * third-party contract and a deleted flag.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ThirdPartySpecialConsideration")]
    public class ThirdPartySpecialConsiderationExporterDataContract : BaseExporterDataContract
    {
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }
        public SpecialConsiderationAttributeExporterDataContract SpecialConsideration { get; set; }
        public CategoryThirdPartyExporterDataContract CategoryThirdParty { get; set; }
        public string Deleted { get; set; }
    }
}
