#pragma warning disable 1591

namespace Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient {
    
    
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.MelvoNia.com/Replication/2010/12", ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.MelvoNia")]
    public interface MelvoNia {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Add", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/AddResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/AddErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.AddPatientResponse Add(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.AddPatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Update", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/UpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/UpdateErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.UpdatePatientResponse Update(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.UpdatePatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Delete", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/DeleteErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.DeletePatientResponse Delete(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.DeletePatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Revoke", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/RevokeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/RevokeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.RevokePatientResponse Revoke(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.RevokePatientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/Authorize", ReplyAction="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/AuthorizeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.Error), Action="http://www.MelvoNia.com/Replication/2010/12/MelvoNia/AuthorizeErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.AuthorizePatientResponse Authorize(Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.AuthorizePatientRequest request);
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eAccountReceivable", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eAccountReceivable : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Personnal = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Family = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Facility = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        POS = 4,
    }
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eContactType", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eContactType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cellular = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Email = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        School = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Relatives = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DayNursery = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pager = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Home = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Work = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ParentOrGuardian = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Comments = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 999,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PolicyholderPhone = 11,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fax = 12,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrescriberPhone = 13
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
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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
    
    /// <summary>
    /// De base code gegeneerd door System.Runtime.Serialization, versie 4.0.0.0
    /// </summary>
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

#pragma warning restore 1591
