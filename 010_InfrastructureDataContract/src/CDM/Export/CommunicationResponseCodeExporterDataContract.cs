/*
 * Shapes a communication response code for XML export under the root CommunicationResponseCode.
 * Description and ThirdParty are nested contracts, while the code, deleted flag and communication
 * type are plain strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("CommunicationResponseCode")]
    public class CommunicationResponseCodeExporterDataContract : BaseExporterDataContract
    {
        public string Code { get; set; }
        public StringExporterDataContract Description { get; set; }
        public string Deleted { get; set; }
        public string CommunicationType { get; set; }
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }
    }

    public class CommunicationResponseCodeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
