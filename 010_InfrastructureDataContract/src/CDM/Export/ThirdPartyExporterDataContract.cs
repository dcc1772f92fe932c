/*
 * Exports a third party with its name, code, phone, comments and type details as text, plus an
 * array of adjudicator configurations.
 */
using Infrastructure.DataContract.Common;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("ThirdParty")]
    public class ThirdPartyExporterDataContract : BaseExporterDataContract
    {
        public StringExporterDataContract Name { get; set; }
        public string Code { get; set; }
        public string PhoneNumber { get; set; }
        public string Comments { get; set; }
        public string StandardThirdParty { get; set; }
        public string Type { get; set; }
        public string DeactivationDate { get; set; }
        public string PublicThirdParty { get; set; }
        /// <summary>
        /// Item elements are named AdjudicationConfiguration rather than after the property, and
        /// sit in the jsonArray namespace inside an AdjudicatorConfigurations wrapper.
        /// </summary>
        [XmlArrayItem("AdjudicationConfiguration", Namespace = "jsonArray")]
        public AdjudicatorConfigurationExporterDataContract[] AdjudicatorConfigurations { get; set; }
        public string Deleted { get; set; }
    }

    /// <summary>
    /// Reference form of a third party, with only its base members.
    /// </summary>
    public class ThirdPartyAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
