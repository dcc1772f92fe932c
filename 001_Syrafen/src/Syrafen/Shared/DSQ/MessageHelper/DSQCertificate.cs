/*
 * Loads the signing certificate once and caches it in a static field for the life of the process.
 */
using System.Security.Cryptography.X509Certificates;

namespace Syrafen.Shared.DSQ.MessageHelper
{
    public class DSQCertificate
    {
        private static X509Certificate2 _objectCertificate;
        /// <summary>
        /// The certificate is built from the configured data and password on first access.
        /// MachineKeySet stores its private key in the machine key store.
        /// </summary>
        public static X509Certificate2 ObjectCertificate => _objectCertificate ??
                                           (_objectCertificate =
                                               new X509Certificate2(DsqSettings.DsqObjectCertificateData,
                                                                    DsqSettings.DsqObjectCertificatePassword,
                                                                    X509KeyStorageFlags.MachineKeySet));
    }
}
