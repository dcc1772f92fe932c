/*
 * Plain settings object naming a contract, its binding and endpoint, and the issuer binding and
 * endpoint used with them.
 */
namespace Infrastructure.Client.Security
{
    using System.Xml.Serialization;

    public class EndpointBinding
    {
        public string Contract { get; set; }

        public string IssuerBinding { get; set; }

        public string IssuerEndpoint { get; set; }

        public string BindingName { get; set; }

        public string Endpoint { get; set; }
    }
}
