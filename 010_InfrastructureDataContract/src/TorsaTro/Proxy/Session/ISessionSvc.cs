namespace Infrastructure.DataContract.TorsaTro.Proxy.Session
{
    using System.Runtime.Serialization;
    using System;
    
    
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
    [System.Runtime.Serialization.DataContractAttribute(Name="eConfirmEmailReturnCode", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eConfirmEmailReturnCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlreadyConfirmed = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalidkey = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cancelled = 4,
    }
    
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="eEmailReturnCode", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eEmailReturnCode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OK = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalidkey = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyValue = 4,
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
    [System.Runtime.Serialization.DataContractAttribute(Name="eGroup", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eGroup : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Users = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agents = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Caregivers = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyManagers = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Administrators = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SuperAdministrators = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Patients = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FamilyManager = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalAgents = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerServiceRepresentative = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReportViewer = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicAgents = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClinicManagers = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Implementors = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomerServiceSupervisors = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmarAgents = 16,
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ePatientVerification", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ePatientVerification : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BirthDate = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PhoneNumber = 2,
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
    [System.Runtime.Serialization.DataContractAttribute(Name="eVerifyIdentityReason", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum eVerifyIdentityReason : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PharmacyFieldUninitialized = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mismatch = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Infrastructure.DataContract.TorsaTro.Proxy.Session.ISessionSvc")]
    public interface ISessionSvc {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/LogOn", ReplyAction="http://tempuri.org/ISessionSvc/LogOnResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/LogOnErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        LogOnResponse LogOn(LogOnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/LogOff", ReplyAction="http://tempuri.org/ISessionSvc/LogOffResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/LogOffErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        LogOffResponse LogOff(LogOffRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/ChangePassword", ReplyAction="http://tempuri.org/ISessionSvc/ChangePasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/ChangePasswordErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ChangePasswordResponse ChangePassword(ChangePasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/ListPreferences", ReplyAction="http://tempuri.org/ISessionSvc/ListPreferencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/ListPreferencesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ListPreferencesResponse ListPreferences(ListPreferencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/UpdatePreferences", ReplyAction="http://tempuri.org/ISessionSvc/UpdatePreferencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/UpdatePreferencesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdatePreferencesResponse UpdatePreferences(UpdatePreferencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/ConfirmEmail", ReplyAction="http://tempuri.org/ISessionSvc/ConfirmEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/ConfirmEmailErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ConfirmEmailResponse ConfirmEmail(ConfirmEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetConfirmEmail", ReplyAction="http://tempuri.org/ISessionSvc/GetConfirmEmailResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetConfirmEmailErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetConfirmEmailResponse GetConfirmEmail(GetConfirmEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/EmailValid", ReplyAction="http://tempuri.org/ISessionSvc/EmailValidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/EmailValidErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        EmailValidResponse EmailValid(EmailValidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/SendPassword", ReplyAction="http://tempuri.org/ISessionSvc/SendPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/SendPasswordErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SendPasswordResponse SendPassword(SendPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetPasswordReminder", ReplyAction="http://tempuri.org/ISessionSvc/GetPasswordReminderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetPasswordReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPasswordReminderResponse GetPasswordReminder(GetPasswordReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/UpdatePasswordReminder", ReplyAction="http://tempuri.org/ISessionSvc/UpdatePasswordReminderResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/UpdatePasswordReminderErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdatePasswordReminderResponse UpdatePasswordReminder(UpdatePasswordReminderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetCurrentAccount", ReplyAction="http://tempuri.org/ISessionSvc/GetCurrentAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetCurrentAccountErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetCurrentAccountResponse GetCurrentAccount(GetCurrentAccountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetPharmacies", ReplyAction="http://tempuri.org/ISessionSvc/GetPharmaciesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetPharmaciesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetPharmaciesResponse GetPharmacies(GetPharmaciesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetUserRole", ReplyAction="http://tempuri.org/ISessionSvc/GetUserRoleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetUserRoleErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetUserRoleResponse GetUserRole(GetUserRoleRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetAccountAliases", ReplyAction="http://tempuri.org/ISessionSvc/GetAccountAliasesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetAccountAliasesErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetAccountAliasesResponse GetAccountAliases(GetAccountAliasesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/AddAccountAlias", ReplyAction="http://tempuri.org/ISessionSvc/AddAccountAliasResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/AddAccountAliasErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        AddAccountAliasResponse AddAccountAlias(AddAccountAliasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/DeleteAccountAlias", ReplyAction="http://tempuri.org/ISessionSvc/DeleteAccountAliasResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/DeleteAccountAliasErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        DeleteAccountAliasResponse DeleteAccountAlias(DeleteAccountAliasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/UpdateAccountAlias", ReplyAction="http://tempuri.org/ISessionSvc/UpdateAccountAliasResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/UpdateAccountAliasErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UpdateAccountAliasResponse UpdateAccountAlias(UpdateAccountAliasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/SetLogonSource", ReplyAction="http://tempuri.org/ISessionSvc/SetLogonSourceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/SetLogonSourceErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SetLogonSourceResponse SetLogonSource(SetLogonSourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/VerifyIdentity", ReplyAction="http://tempuri.org/ISessionSvc/VerifyIdentityResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/VerifyIdentityErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        VerifyIdentityResponse VerifyIdentity(VerifyIdentityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/GetConfirmMobilePhoneNumber", ReplyAction="http://tempuri.org/ISessionSvc/GetConfirmMobilePhoneNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/GetConfirmMobilePhoneNumberErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        GetConfirmMobilePhoneNumberResponse GetConfirmMobilePhoneNumber(GetConfirmMobilePhoneNumberRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/Identify", ReplyAction="http://tempuri.org/ISessionSvc/IdentifyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/IdentifyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        IdentifyResponse Identify(IdentifyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/UnsubscribeCommunication", ReplyAction="http://tempuri.org/ISessionSvc/UnsubscribeCommunicationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/UnsubscribeCommunicationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UnsubscribeCommunicationResponse UnsubscribeCommunication(UnsubscribeCommunicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/LogOnUser", ReplyAction="http://tempuri.org/ISessionSvc/LogOnUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/LogOnUserErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        LogOnUserResponse LogOnUser(LogOnUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/ConfirmEnrollment", ReplyAction="http://tempuri.org/ISessionSvc/ConfirmEnrollmentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/ConfirmEnrollmentErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        ConfirmEnrollmentResponse ConfirmEnrollment(ConfirmEnrollmentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/UnsubscribeEmailCommunication", ReplyAction="http://tempuri.org/ISessionSvc/UnsubscribeEmailCommunicationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/UnsubscribeEmailCommunicationErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        UnsubscribeEmailCommunicationResponse UnsubscribeEmailCommunication(UnsubscribeEmailCommunicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/SetDefaultPharmacy", ReplyAction="http://tempuri.org/ISessionSvc/SetDefaultPharmacyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/SetDefaultPharmacyErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SetDefaultPharmacyResponse SetDefaultPharmacy(SetDefaultPharmacyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/SendAlias", ReplyAction="http://tempuri.org/ISessionSvc/SendAliasResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/SendAliasErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SendAliasResponse SendAlias(SendAliasRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISessionSvc/SendConfirmCommunicationMethod", ReplyAction="http://tempuri.org/ISessionSvc/SendConfirmCommunicationMethodResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Error), Action="http://tempuri.org/ISessionSvc/SendConfirmCommunicationMethodErrorFault", Name="Error", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        SendConfirmCommunicationMethodResponse SendConfirmCommunicationMethod(SendConfirmCommunicationMethodRequest request);
    }
}
