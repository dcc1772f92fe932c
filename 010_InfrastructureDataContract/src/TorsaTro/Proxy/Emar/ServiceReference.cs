namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eLegalStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eLegalStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GeneralPublic = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrescriptionRequired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Narcotic = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportableNarcotic = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Controlled = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportableControlled = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TargetSubstances = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePHNType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePHNType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alberta = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BritishColumbia = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manitoba = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewBrunswick = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newfoundland = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NovaScotia = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nunavut = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NWT = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ontario = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PEI = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Quebec = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saskatchewan = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yukon = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CanadianForces = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RCMP = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NSG = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NSOU = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrectionalService = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IndianNorthernAffairs = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VeteranAffairs = 20,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePackagingType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePackagingType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Multidose = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unidose = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eProvince", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eProvince : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alberta = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BritishColumbia = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Manitoba = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewBrunswick = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Newfoundland = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NovaScotia = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nunavut = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NorthWestTerritories = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ontario = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrinceEdwardIsland = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Quebec = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Saskatchewan = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yukon = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRenewType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRenewType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotIndicated = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Repeatable = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="dorvaFenType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum dorvaFenType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StandardMedication = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Treatment = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vaccine = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Diet = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SpecialCare = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 999,
    }
    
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
