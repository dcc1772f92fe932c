/*
 * Shapes a role for XML export under the root Role, with a string-contract name and its access
 * entries nested inside.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Role")]
    public class RoleExporterDataContract : BaseExporterDataContract
    {
        public StringExporterDataContract Name { get; set; }
        public string Deleted { get; set; }
        public string ResetToDefault { get; set; }

        /// <summary>
        /// Each entry is a RoleAccess element in the jsonArray namespace.
        /// </summary>
        [XmlArrayItem("RoleAccess", Namespace = "jsonArray")]
        public RoleAccessExporterDataContract[] RoleAccesses { get; set; }
    }

    public class RoleAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
