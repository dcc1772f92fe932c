/*
 * Issuer name registry that accepts only X509 tokens whose certificate subject name equals the
 * configured signing certificate name, ignoring case, and returns that subject name as the issuer;
 * any other token throws SecurityTokenException.
 */
using System.IdentityModel.Tokens;
using Infrastructure.Server.STS.Configuration;

namespace Infrastructure.Server.STS
{
    public class TrustedIssuerNameRegistry : IssuerNameRegistry
    {

        public override string GetIssuerName(SecurityToken securityToken)
        {
            var x509Token = securityToken as X509SecurityToken;

            if (x509Token != null
                && string.Equals(x509Token.Certificate.SubjectName.Name, ServiceSection.Instance.ServiceElement.SigningCertificateName, System.StringComparison.InvariantCultureIgnoreCase))
            {
                return x509Token.Certificate.SubjectName.Name;
            }

            throw new SecurityTokenException("Untrusted issuer.");
        }
    }
}
