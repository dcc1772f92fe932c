namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription
{
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eServiceType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eServiceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Regular = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Syringes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dietetics = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compound = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Additive = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecialFee = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecialFeeParenteral = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Opinion = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Refusal = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DesignatedPharmacist = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VeteransService = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RoomOfSpacing = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChamberMask = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTokenStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eTokenStatus : sbyte {
        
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
