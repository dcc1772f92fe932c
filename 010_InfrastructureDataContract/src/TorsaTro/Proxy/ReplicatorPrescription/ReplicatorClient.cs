#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription {
    
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodes", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ErrorCodes : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidUserPassword = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccessDenied = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidArguments = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eSessionExpired = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMaxSessionsReached = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountLocked = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnknown = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTokenExpired = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountDeactivated = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eNoCounsellingSheetForDin = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidOperation = 1024,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eCannotUnassign = 2048,
    }
    
    /// <summary>
    /// De base code gegeneerd door System.ServiceModel, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPresc" +
        "ription.MelvoNia")]
    public interface MelvoNia {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Add", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/AddErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.AddRxReplicationResponse Add(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.AddRxReplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Update", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/UpdateErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.UpdateRxReplicationResponse Update(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.UpdateRxReplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Delete", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.DeleteRxReplicationResponse Delete(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.DeleteRxReplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteAll", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteAllResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteAllErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.DeleteAllRxReplicationResponse DeleteAll(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.DeleteAllRxReplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/GetRxCount", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/GetRxCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/GetRxCountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.GetRxCountReplicationResponse GetRxCount(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.GetRxCountReplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/GetRxList", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/GetRxListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/GetRxListErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.GetRxListReplicationResponse GetRxList(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.GetRxListReplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/List", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/ListResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/ListErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.ListRxReplicationResponse List(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription.ListRxReplicationRequest request);
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewPrescriptionStat = 13,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillPrescriptionStat = 14,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FilledPrescriptionStat = 15,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NewPrescriptionWait = 16,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RefillPrescriptionWait = 17,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FilledPrescriptionWait = 18,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MedicationValidWithoutQuantity = 19,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MedicationFinalWithoutQuantity = 20,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Transfer = 21,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferFinal = 22,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferPartiel = 23,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NonTransferable = 24
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FixedDay = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DayOfMonth = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Month = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Week = 8
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Portuguese = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        German = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Arabic = 9
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExclusiveUtilization = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Authorized = 9,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Restrictet = 10,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMarked = 11
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ePackagingType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePackagingType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Multidose = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unidose = 1,
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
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
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eRenewType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eRenewType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotIndicated = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Repeatable = 1,
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
}

#pragma warning restore 1591
