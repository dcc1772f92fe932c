/*
 * Parses an XML list of Server elements into ServerInfo records keyed by server name. Each record
 * carries a certificate Uid, which can be looked up with
 * CertificateInfoReader.ReadCertificateByUid.
 */
using System;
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
            // Malformed XML throws. A root element not named Servers gives an empty dictionary.
            XDocument doc = XDocument.Parse(serverXml);
            Dictionary<string, ServerInfo> certificates = new Dictionary<string, ServerInfo>();
            XElement certificateRoot = doc.Element("Servers");
            if (certificateRoot != null)
            {
                certificates = certificateRoot
                    .Elements("Server")
                    .Where(server => server.Attribute("Name") != null && server.Attribute("CertificateUid") != null)
                    .ToDictionary(
                    server =>
                    {
                        var nameAttribute = server.Attribute("Name");
                        return nameAttribute == null ? null : nameAttribute.Value;
                    },
                    server =>
                    {
                        var nameAttribute = server.Attribute("Name");
                        var keyAttribute = server.Attribute("CertificateUid");

                        return new ServerInfo
                        {
                            Name = nameAttribute == null ? null : nameAttribute.Value,
                            CertificateUid = keyAttribute == null ? null : keyAttribute.Value
                        };
                    });
            }
            return certificates;
        }
    }
}
