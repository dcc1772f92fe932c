namespace Infrastructure.Common.Enums
{
    /// <summary>
    /// Which security service a gateway channel uses, and key of IConfigurationReader.Issuers.
    /// </summary>
    public enum SecurityChannelType
    {
        UsernameSecurityService,              // Username <-> gateway Channel (Bridefen SecurityService)
        IssuedTokenSecurityService,           // Issued Token <-> gateway Channel (Client Generated)  with (Bridefen SecurityService)
        MixedCertificate,                     // Username over a certificate-secured message channel (client token handlers)
        NoSecurity                            // No message security (session token validation)
    }
}
