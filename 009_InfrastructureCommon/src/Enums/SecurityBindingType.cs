namespace Infrastructure.Common.Enums
{
    /// <summary>
    /// Server-side counterpart of SecurityChannelType.
    /// </summary>
    public enum SecurityBindingType
    {
        UsernameSecurityServiceBinding,          // Username <-> wsHttpBinding <-> UsernameSecurity (Bridefen WCF)
        IssuedTokenSecurityServiceBinding        // Issued Token 
    }
}
