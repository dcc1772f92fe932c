/*
 * Links a third party to a supplier through reference contracts and keeps a supplier code on the
 * link itself.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ThirdPartySupplier")]
    public class ThirdPartySupplierExporterDataContract : BaseExporterDataContract
    {
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }
        public SupplierAttributeExporterDataContract Supplier { get; set; }
        public string SupplierCode { get; set; }
        public string Deleted { get; set; }
    }
}
