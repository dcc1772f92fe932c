/*
 * Parses a Servers root into a map from each Server's Name to a ServerInfo holding that Name and
 * its CertificateUid. Server elements missing either attribute are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Infrastructure.Common.Setup
{
    public class ServerInfo
    {
        public string Name;
        public string CertificateUid;
    }

    public class ServerInfoReader
    {
        public static Dictionary<string, ServerInfo> ReadServer(string serverXml)
        {
            var xdoc = XDocument.Parse(serverXml);
            // Keys here are case-sensitive, unlike the certificate map, and a missing Servers root
            // leaves this map empty.
            var servers = new Dictionary<string, ServerInfo>();
            var serverNode = xdoc.Element("Servers");
            if (serverNode != null)
            {
                // Two Server elements with the same Name make ToDictionary throw.
                servers = serverNode.Elements("Server")
                    .Where(server => server.Attribute("Name") != null &&
                                    server.Attribute("CertificateUid") != null)
                    .ToDictionary(server => server.Attribute("Name")?.Value, server => new ServerInfo
                    {
                        Name = server.Attribute("Name")?.Value,
                        CertificateUid = server.Attribute("CertificateUid")?.Value
                    });
            }

            return servers;
        }
    }
}
