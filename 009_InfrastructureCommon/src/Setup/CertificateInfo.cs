/*
 * Plain data holder for certificate details, with public fields and no logic.
 */
namespace Infrastructure.Common.Setup;

public class CertificateInfo
{
    public string Id;
    public string Name;
    public string Key;
    public string Issuer;
    public string Subject;
    public string Thumbprint;
}
