// Stand-in for the Silex USB device server (the network USB hub that carries the DIS smart card to the
// workstation) and its native connection library, written from the callers in this project. The hub is a
// device that is not on this machine: with the hub turned off in the configuration nothing is done and the
// stored port is kept; with it turned on, no hub answers, so no port is connected and none is returned.
using Infrastructure.DataContract.Security;

namespace Infrastructure.Common.ExternalSystem.UsbHub
{
    /// <summary>
    /// Connects and disconnects the smart-card ports of the USB hub at hubIp for the devices of vendor vid.
    /// </summary>
    public static class SilexUsbHub
    {
        /// <summary>
        /// Disconnects every port of the hub that this workstation holds. No hub answers here, so no port is held.
        /// </summary>
        public static void DisconnectAll(string vid, string hubIp, bool isActive)
        {
        }

        /// <summary>
        /// Connects the hub port that holds the certificate and returns that port; null when none holds it.
        /// A hub that is turned off leaves the certificate to the local store: the stored port is returned as it is.
        /// </summary>
        public static string ConnectForCertificate(string vid, string hubIp, bool isActive, CertificateInfo certificateInfo, string port)
        {
            return isActive ? null : port;
        }
    }
}
