/*
 * Exports a supplier with a bilingual name, code and flags. NoMarkup is a bool, so unlike the text
 * flags it is always written, as true or false.
 */
using Infrastructure.DataContract.Common;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Supplier")]
    public class SupplierExporterDataContract : BaseExporterDataContract
    {
        public StringExporterDataContract Name { get; set; }
        public string StandardSupplier { get; set; }
        public string SupplierCode { get; set; }
        public bool NoMarkup { get; set; }
        public string Deleted { get; set; }
    }

    public class SupplierAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
