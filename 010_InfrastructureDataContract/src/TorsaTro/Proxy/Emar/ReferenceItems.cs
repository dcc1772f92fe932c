#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.Emar {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAbortedReason", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAbortedReason : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ByPhysician = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ByPharmacist = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ByPatient = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DosageChange = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewPrescriptionInFile = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OtherReason = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StrengthChange = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MonitoringThePatient = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TherapyNotHaveDesiredBenefit = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DifferentTreatmentRequired = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugNotAvalaible = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAbleToUseDrug = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DrugNotCoverage = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicalIssue = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuspendPrescription = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProductRecall = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OtherReasonQuebec = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SigChange = 18,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAttributeType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAttributeType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewSigned = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewVerbal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeferredSigned = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DeferredVerbal = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillSigned = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillVerbal = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OverTheCounter = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReferenceMedication = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TaxableProduct = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FederalTaxableProduct = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProvincialTaxableProduct = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotTaxableProduct = 12,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eCalendarType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eCalendarType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInitialized = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Standard = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cyclic = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AscendingDescending = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Monthly = 4,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eDeliveryStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eDeliveryStatus : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Released = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WillPickUp = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReleasePending = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForDelivery = 4,
    }
    
    /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eGenderTargeted", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eGenderTargeted : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Both = 3,
    }
    
    /// <remarks/>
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
}

#pragma warning restore 1591
