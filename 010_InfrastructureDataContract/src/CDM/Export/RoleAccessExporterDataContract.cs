/*
 * Shapes one role access entry for XML export: the application, feature, access level and the
 * deleted and reset flags, all as strings.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("RoleAccess")]
    public class RoleAccessExporterDataContract : BaseExporterDataContract
    {
        public RoleAttributeExporterDataContract Role { get; set; }
        public string Application { get; set; }
        public string Feature { get; set; }
        public string AccessLevel { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }
    }
}
