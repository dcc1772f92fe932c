namespace Infrastructure.DataContract.Enum
{
    //Attention ce Enum est connu de la principlale FW Vigilance (WCF Login)
    public enum LoginState
    {
        /// <summary>
        /// The implicit values 0 to 2 are also known outside this assembly, so the order has to
        /// stay fixed.
        /// </summary>
        Issue,
        Renew,
        NewVersion,
        ServerNotReachable,
        SessionInvalid,
        SessionInError,
        NeedLogin,
        Undefined,
        Revoked
    }
}
