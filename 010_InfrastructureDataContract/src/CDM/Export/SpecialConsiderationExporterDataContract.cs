/*
 * Exports a special consideration with a code, bilingual description, type, subtype and a flag for
 * applying it to subsequent services.
 */
using Infrastructure.DataContract.Common;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("SpecialConsideration")]
    public class SpecialConsiderationExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// This is a public field of the class's own reference type; the serializer writes it as a
        /// child element just like the properties.
        /// </summary>
        public SpecialConsiderationAttributeExporterDataContract SpecialConsideration;
        public string Code { get; set; }
        public StringExporterDataContract Description { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string ApplyToSubsequentServices { get; set; }
        public string Deleted { get; set; }
    }

    public class SpecialConsiderationAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
