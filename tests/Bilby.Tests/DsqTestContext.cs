using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Syrafen.Shared.DSQ;
using Syrafen.Shared.DSQ.BusinessObjects;

namespace Bilby.Tests
{
    /// <summary>
    /// DSQ settings pointing at this machine, with a certificate the tests make, and a call context.
    /// </summary>
    internal static class DsqTestContext
    {
        private static readonly byte[] Pfx = CreateCertificate();

        /// <summary>
        /// A self-signed RSA certificate, exported as the PFX the DSQ settings carry. It is encoded by
        /// hand because Mono has no CertificateRequest.
        /// </summary>
        private static byte[] CreateCertificate()
        {
            var rsa = new RSACryptoServiceProvider(2048);
            var key = rsa.ExportParameters(false);
            var sha1WithRsa = Der(0x30, Prim(0x06, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x05), Prim(0x05));
            var name = new X500DistinguishedName("CN=Pharmacie Test").RawData;
            var tbs = Der(0x30,
                Der(0xA0, Prim(0x02, 0x02)),
                Prim(0x02, 0x01),
                sha1WithRsa,
                name,
                Der(0x30, Prim(0x17, Encoding.ASCII.GetBytes(DateTime.UtcNow.AddDays(-1).ToString("yyMMddHHmmss") + "Z")),
                          Prim(0x17, Encoding.ASCII.GetBytes(DateTime.UtcNow.AddDays(1).ToString("yyMMddHHmmss") + "Z"))),
                name,
                Der(0x30, Der(0x30, Prim(0x06, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01), Prim(0x05)),
                          Prim(0x03, Concat(new byte[] { 0 }, Der(0x30, Prim(0x02, Unsigned(key.Modulus)), Prim(0x02, Unsigned(key.Exponent)))))));
            var signature = rsa.SignData(tbs, new SHA1CryptoServiceProvider());
            var der = Der(0x30, tbs, sha1WithRsa, Prim(0x03, Concat(new byte[] { 0 }, signature)));
            try
            {
                var certificate = new X509Certificate2(der) { PrivateKey = rsa };
                return certificate.Export(X509ContentType.Pfx, "secret");
            }
            catch (PlatformNotSupportedException)
            {
                // Mono cannot attach a key to a certificate; its own PKCS#12 writer builds the PFX.
                var monoSecurity = Assembly.Load("Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
                dynamic pkcs12 = Activator.CreateInstance(monoSecurity.GetType("Mono.Security.X509.PKCS12"));
                pkcs12.Password = "secret";
                pkcs12.AddCertificate((dynamic)Activator.CreateInstance(monoSecurity.GetType("Mono.Security.X509.X509Certificate"), der));
                pkcs12.AddPkcs8ShroudedKeyBag(rsa);
                return pkcs12.GetBytes();
            }
        }

        private static byte[] Prim(byte tag, params byte[] content)
        {
            var length = content.Length < 128 ? new[] { (byte)content.Length }
                : content.Length < 256 ? new byte[] { 0x81, (byte)content.Length }
                : new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length };
            return Concat(new[] { tag }, length, content);
        }

        private static byte[] Der(byte tag, params byte[][] parts)
        {
            return Prim(tag, Concat(parts));
        }

        private static byte[] Unsigned(byte[] value)
        {
            return value[0] >= 0x80 ? Concat(new byte[] { 0 }, value) : value;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        internal static DsqContext Create()
        {
            DsqSettings.SetDsqSettings(new DsqSettingsFromConfigurationDataContract(new ConfigurationDataContract
            {
                DsqPharmacyCertificate = Pfx,
                DsqPharmacyCertificatePassword = "secret",
                DsqProcessingCodeShort = "T",
                DsqEnvironment = "TEST",
                DsqWsBaseUrl = "https://127.0.0.1/"
            }));

            return new DsqContext(
                new DsqProfessionnel { Niu = "1000000001", Nom = "Gagnon", Prenom = "Luc", NoPermis = "12345" },
                new DsqBureau { Niu = "2000000002", Nom = "Pharmacie du Parc" },
                new DsqPatient { Niu = "3000000003", Nom = "Roy", Prenom = "Anne" },
                new DsqProduit { Root = "2.16.124.10.101.1.60.99", NomApplicationCourt = "APP", NomApplicationLong = "Application" });
        }
    }
}
