#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation {
    
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eUnsubscribeRequestState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eUnsubscribeRequestState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accept = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decline = 3,
    }
}

#pragma warning restore 1591
