namespace Infrastructure.Common.CustomBinding
{
    /// <summary>
    /// How a client binding authenticates to the services.
    /// </summary>
    public enum BindingType
    {
        UserName,             // Username         <-> wsHttpBinding <-> UsernameSecurity (Bridefen WCF)
        IssuedToken           // Issued Token     <-> wsHttpBinding <-> IssuedToken (WCF generated ProxyClass) + UsernameSecurity (Bridefen WCF)
    }
}
