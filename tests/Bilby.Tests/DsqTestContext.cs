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
        private const string KeyXml = "<RSAKeyValue><Modulus>nUGjNXTEGRtZbl73tcQ1OPe5Y/CLFZgH5hwkjVhr8hkcqund0nUJ/CdNNvRdRQzvShXRW76w5eLgvrFvjV21RRay/7ap3+ZvEYqvao9DDBXmyQ19owYuZASFIXDxn9aczvIa8JMHdcqZv/b5+2dwX5DdlFtU5K6n/Hv17dkJVIx11mtd8YsQHZ5yam/KG274UEnneRJRfQYxWoIsBzddU2ZIAwNReBK91hRGk71l6ISV1lXlo/TtkP0TtJHs1FilRRP/DasI/1uJCosDuFlOBnsUrUkbZcH2FF1FZ1KZhLPpPuMex4BaL0sX4kW0NTIDt5w8gAdT/LIwPCQz/uwBZw==</Modulus><Exponent>AQAB</Exponent><P>tiao9zmAxwHCxTgOf13zFr5aKwGi1t+HEIYaa484FR8YpDxDIc3sQapm+gjM1VbeirkCyHHTonh257PwgkYW2PAIOY1AMvfCFyK6YaidB/vVoZw0IB2thcHSR3cljvpDCWz7SKwXu9lwrjkhJBOipb3GKIy7ECgmzm2+KYkMfwE=</P><Q>3QMuOcUfkFt+S+F2ZOUARaUQcG4Gu3I1R8yPZZ5vbqNVmXjwQ64nzWqcS+9L6wYs0+l+FbVLvm6+c1HzYvtFUoOpFVsR0yDF1YwakIj13iaUi8AtMy8MM3NwPPiTDqmS39n3S92xaGiaZC9w+k6t8qsmKHnQgVSJXyTiKFPM6Gc=</Q><DP>CMeuR1RvP6h3EfiUwlDuAb+lKwOGLONTaFl+dobNxj7cejYpajy50aR8GDtKXFI2oesvFihecitqV9rVkgH84fIYA2YqnQpSQbk70K9G+naKIqMb5BxqG9Nu5mD4335yssadCjC5aCWgB9XbIhkMMv8FyTiXX7z/ud2SWAAyKQE=</DP><DQ>iKS5xL/qZu8aY8HO2Ex5YZXPVyO/h87xwCVqFxLgpE/Z0ZxjOAUJ2MfsQEp/7pwPxSkcakF/xgpkN5pYVz8xOfXq6Sg4GgeuKPyJRAlZsfK6brjveTDCY2Eg6KFrEmqnQz1Y1xAG6p2Zrw1h1XAlvd4xJl9CGWPx1uBP70z4aEs=</DQ><InverseQ>UsSjTbwZoNO9Llr/+VKYpuWNDMRoTVcVTLp11/BymWXnsldQbFotiGYVVtj9GoB5v8+rK4Ne1pL0PDoPajgPD0uvfgBnIsOq+7doJhTlemOTUFU2AYrAi4tnFctUyZlxaWT+b+xGqiWj7FSBToQLoJbolYOmx9DBOBB7mMKObFo=</InverseQ><D>j29sL3kG2KOyidKDfL6vkPublMW2Bwc5xTDMQkRxiUxQcrCIDMuGRQGQE10GqdHnfRqzcExZzAWJ20W6qyXbDl5q/IUfI0Nq8YQfBkIP9LkRXTc57nXX4JCi4eLD8XfuZXA9FEv3lQAsBwV99ErgG7rl8MjxgPix7sEei0jYks1vfdxVt2hTBdrmxcjLxw7QJVlzYG2zWQetttMn4qOr3efwdhL9e0dNHHqmpFCkUrhImrVnc/zQpZevI11HOVGix1KNujMbS3Gef6RtDhJwdnzYkFopkHOMGi+r7Ov965hyPjOf1DUFMhagJ+ae9M95cjdRv+gbe2jaBsZtf4iaAQ==</D></RSAKeyValue>";

        private static byte[] CreateCertificate()
        {
            // A fixed key keeps the certificate the same from run to run.
            var rsa = new RSACryptoServiceProvider(2048);
            rsa.FromXmlString(KeyXml);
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
