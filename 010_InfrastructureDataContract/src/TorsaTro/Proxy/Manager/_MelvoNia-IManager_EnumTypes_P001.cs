namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager {
    
    
    /// <summary>
    /// eParameterType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eParameterType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eParameterType : byte {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Int = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bool = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntPercent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntMinute = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntMonth = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StringHtml = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IntDay = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StringNotEmpty = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Password = 9,
    }
    
    /// <summary>
    /// eParametersExtendedInfo
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="eParametersExtendedInfo", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eParametersExtendedInfo : short {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CultureFrCa = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CultureEnCa = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Permissions = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 255,
    }
    
    /// <summary>
    /// ePatientExtendedInfo
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePatientExtendedInfo", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePatientExtendedInfo : short {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyPhysician = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Facility = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accounts = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contacts = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DefaultPharmacy = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmailAddress = 32,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 255,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minimal = 256,
    }
    
    /// <summary>
    /// ePermissionExtendedInfo
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePermissionExtendedInfo", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePermissionExtendedInfo : short {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CultureFrCa = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CultureEnCa = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 255,
    }
    
    /// <summary>
    /// ePhysicianSearchField
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePhysicianSearchField", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePhysicianSearchField : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstName = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LastName = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhysicianLicense = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhysicianProvincialLicensingBody = 3,
    }
    
    /// <summary>
    /// eProvince
    /// </summary>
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
    
    /// <summary>
    /// eSearchField
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eSearchField", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eSearchField : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountLastName = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountFirstName = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountUsername = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountAlias = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountEmail = 16,
    }
    
    /// <summary>
    /// eSettingType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eSettingType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eSettingType : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeManagement = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrescriptionManagement = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageManagement = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceManagement = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictionManagement = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsentManagement = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PatientPortalManagement = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CommunicationManagement = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalManagement = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SynchroManagement = 10,
    }
    
    /// <summary>
    /// eTimeZone
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eTimeZone", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eTimeZone : int {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0900Alaska = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0800PacificTimeUsCanada = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0700MountainTimeUsCanada = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0600CentralTimeUsCanada = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0600Saskatchewan = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0500EasternTimeUsCanada = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0400AtlanticTimeCanada = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0330Newfoundland = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Utc0300Greenland = 27,
    }
    
    /// <summary>
    /// eTokenStatus
    /// </summary>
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
