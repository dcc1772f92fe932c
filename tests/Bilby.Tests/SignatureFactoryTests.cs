using System;
using System.Security.Cryptography.Pkcs;
using System.Text;
using Bilby.ExternalSystem.Security;
using Syrafen.Shared.DSQ.MessageHelper;
using Xunit;

namespace Bilby.Tests
{
    /// <summary>
    /// The user key: a PKCS#7 message that carries the UTC time and the patient id, signed with the certificate.
    /// </summary>
    public class SignatureFactoryTests
    {
        [Fact]
        public void Pkcs7Key_CarriesTimeAndPatientAndIsSigned()
        {
            DsqTestContext.Create();
            var before = DateTime.UtcNow.AddSeconds(-1);

            var key = new SignatureFactory(DSQCertificate.ObjectCertificate).CreatePkcs7SignatureKey("3000000003", "1234");

            var cms = new SignedCms();
            cms.Decode(Convert.FromBase64String(key));
            cms.CheckSignature(true);
            Assert.Equal(DSQCertificate.ObjectCertificate.Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
            var token = Encoding.UTF8.GetString(cms.ContentInfo.Content);
            Assert.EndsWith("Z3000000003", token);
            var time = DateTime.ParseExact(token.Substring(0, 24), "yyyy-MM-ddTHH:mm:ss.fffZ", null, System.Globalization.DateTimeStyles.AdjustToUniversal);
            Assert.InRange(time, before, DateTime.UtcNow.AddSeconds(1));
        }

        [Fact]
        public void WithoutCertificate_NothingIsSigned()
        {
            Assert.Equal(string.Empty, new SignatureFactory(null).CreatePkcs7SignatureKey("1234"));
        }
    }
}
