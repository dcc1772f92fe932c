namespace Infrastructure.DataContract.TorsaTro.Proxy.Operation {
    
    
    /// <summary>
    /// Values of eAccountState
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAccountState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAccountState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Active = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deactived = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Consent = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpiredMajority = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unconfirmed = 6,
    }
    
    /// <summary>
    /// eAccountType enumerated type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAccountType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAccountType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BannerAdmin = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyAdmin = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuperAdmin = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Caregivers = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManager = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalAgent = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerServiceRepresentative = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportViewer = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicAgent = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicManager = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Implementor = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerServiceSupervisor = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmarAgent = 15,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eGender", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eGender : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eLanguage", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eLanguage : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        French = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        English = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Italian = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spanish = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vietnamese = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chinese = 6,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eMedReleaseMode", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eMedReleaseMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pickup = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Delivery = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eOperationalEventState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eOperationalEventState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eActive = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInactive = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eExpired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eError = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eOperationalEventType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eOperationalEventType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eRefillReminder = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAutomatedRefill = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eProfileReplicationOperation", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eProfileReplicationOperation : int {
        
        /// <summary>
        /// Pas de réplication
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        /// <summary>
        /// Arret de la replication (le profile courant existe dans le serveur courant et dans le serveur replique et il est supprimé du replique)
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StopReplication = 1,
    }
    
    /// <summary>
    /// eProvince enumerated type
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
    /// Values of eRecurrenceType
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRecurrenceType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRecurrenceType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eDayBased = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMonthBased = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eExpectedRefillDate = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eOnce = 3,
        
        /// <summary>
        /// Arret apres un certain nb de refill
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eNbAttempt = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRequestState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRequestState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRestriction", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRestriction : short {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoRefill = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EarlyRefill = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Narcotic = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Controlled = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FilteredOut = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="dorvaFenPrescriptionState", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum dorvaFenPrescriptionState : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Received = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Declined = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptedWithoutInfo = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReceivedETARequired = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConditionalAccepted = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReadyToPickUp = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Released = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Expired = 10,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eUnsubscribeReason", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eUnsubscribeReason : short {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountNeverActivated = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InactiveAccount = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConsentExpired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoveToAnotherLocation = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MoveToAnotherPharmacy = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FindWebsiteDifficultToUse = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FindTheServiceUnreliable = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FindTheWebsiteToBeInflexible = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotLikeThisService = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 1000,
    }
}
