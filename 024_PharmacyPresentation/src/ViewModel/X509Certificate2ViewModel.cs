/*
 * Turns an X.509 certificate into display strings: serial number, a subject-derived user name, a
 * readable issuer and a validity range. Each string is computed once, in the constructor, and the
 * certificate itself is kept for later use.
 */
using System.Linq;

namespace Pharmacy.Presentation.ViewModel
{
    public class X509Certificate2ViewModel
    {
        public X509Certificate2ViewModel(System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate2)
        {
            // A null certificate leaves every property null instead of throwing.
            if (x509Certificate2 == null) return;

            SerialNumber = x509Certificate2.SerialNumber;
            SubjectName = Pharmacy.Common.Business.ThirdParty.UserCertificateManager.FormatSubjectNameAsUserName(x509Certificate2);
            UserName = Pharmacy.Common.Business.ThirdParty.UserCertificateManager.FormatSubjectNameAsUserName(x509Certificate2);
            Issuer = FormatIssuer(x509Certificate2);
            Valid = FormatValid(x509Certificate2);
            X509Certificate2 = x509Certificate2;
        }

        private string FormatValid(System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate2)
        {
            // Short dates use the current thread culture, e.g. a range from NotBefore to NotAfter
            // rendered as two short dates in the resource pattern.
            return string.Format(Pharmacy.Presentation.ViewModel.Resources.X509Certificate2ViewModel.Valid, x509Certificate2.NotBefore.ToShortDateString(), x509Certificate2.NotAfter.ToShortDateString());
        }

        private string FormatIssuer(System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate2)
        {
            // The issuer is split on ", ", and the first part starting with "CN=" loses those
            // three characters: "CN=Example CA, O=Org" becomes "Example CA". If no part starts
            // with "CN=", the full issuer string is used.
            var parsedIssuer = x509Certificate2.Issuer.Split(new[] { ", " }, System.StringSplitOptions.RemoveEmptyEntries);
            return parsedIssuer.Any(i => i.StartsWith("CN="))
                ? string.Format(Pharmacy.Presentation.ViewModel.Resources.X509Certificate2ViewModel.Issuer, parsedIssuer.First(i => i.StartsWith("CN=")).Substring(3))
                : string.Format(Pharmacy.Presentation.ViewModel.Resources.X509Certificate2ViewModel.Issuer, x509Certificate2.Issuer);
        }

        public string SerialNumber { get; private set; }

        public string SubjectName { get; private set; }

        public string Issuer { get; private set; }

        public string Valid { get; private set; }

        public string UserName { get; private set; }

        public System.Security.Cryptography.X509Certificates.X509Certificate2 X509Certificate2 { get; set; }
    }
}
