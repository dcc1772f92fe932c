namespace Infrastructure.DataContract.TorsaTro.Proxy.Communication
{
    /// <summary>
    /// Defines the various states a security token can be in.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.FlagsAttribute()]
    public enum eTokenStatus : sbyte
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustConsent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustChangePassword = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMustGivePasswordReminder = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eExpired = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTemporaryPasswordExpired = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnsubscribingState = 32,
    }
}
