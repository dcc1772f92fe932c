using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Infrastructure.Common
{
    public static class IpAddressHostResolver
    {
        /// <summary>
        /// Returns the first IPv4 address of the local host, falling back to loopback when there is
        /// none.
        /// </summary>
        public static IPAddress GetLocalIpAddress()
        {
            var host = Dns.GetHostAddresses(string.Empty);
            var defaultIp = host.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);

            return defaultIp ?? IPAddress.Parse("127.0.0.1");
        }
    }
}
