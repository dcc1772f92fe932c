/*
 * Shapes a domain record, with its name and LDAP server, for XML export under the root Domain.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("Domain")]
    public class DomainExporterDataContract : BaseExporterDataContract
    {
        public string Name { get; set; }
        public string LdapServer { get; set; }
        public string Deleted { get; set; }
    }
}
