namespace Infrastructure.DataContract.TorsaTro.Proxy.Consent
{
    /// <summary>
    /// Describes the status of a Consent
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ConsentStatus.eStatus", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    public enum ConsentStatuseStatus
    {
        
        Unknown = 0,
        
        Pending = 1,
        
        Accepted = 2,
        
        Rejected = 3,
        
        Expired = 4,
    }

    /// <summary>
    /// Describes the type of a Consent
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    public enum ConsentType
    {
        
        Enrollment = 0,
        
        FamilyManager = 1,
        
        FamilyMember = 2,
        
        RenewalAuthorizationRequest = 3,
        
        ManagerAccept = 4,
        
        PublicRefillRequest = 5,
        
        PreAuthorizedRefill = 6,
    }

    /// <summary>
    /// Defines error codes that can be returned by services.
    /// </summary>
    [System.FlagsAttribute()]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    public enum ErrorCodes
    {
        
        eInvalidUserPassword = 1,
        
        eAccessDenied = 2,
        
        eInvalidArguments = 4,
        
        eSessionExpired = 8,
        
        eMaxSessionsReached = 16,
        
        eAccountLocked = 32,
        
        eUnknown = 64,
        
        eTokenExpired = 128,
        
        eAccountDeactivated = 256,
        
        eNoCounsellingSheetForDin = 512,
        
        eInvalidOperation = 1024,
        
        eCannotUnassign = 2048,
    }
}
