namespace Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ErarState", Namespace = "http://schemas.datacontract.org/2004/07/TorsaTro.DataContract.Data")]
    public enum ErarState : short
    {

        [System.Runtime.Serialization.EnumMember()]
        Created = 0,

        [System.Runtime.Serialization.EnumMember()]
        Sent = 1,

        [System.Runtime.Serialization.EnumMember()]
        Replied = 2,

        [System.Runtime.Serialization.EnumMember()]
        Declined = 3,

        [System.Runtime.Serialization.EnumMember()]
        Closed = 4,

        [System.Runtime.Serialization.EnumMember()]
        Failed = 5,

        [System.Runtime.Serialization.EnumMember()]
        Pending = 6,

        [System.Runtime.Serialization.EnumMember()]
        Active = 7,
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ConsentStatus.eStatus", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public enum ConsentStatuseStatus : short
    {

        [System.Runtime.Serialization.EnumMember()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMember()]
        Pending = 1,

        [System.Runtime.Serialization.EnumMember()]
        Accepted = 2,

        [System.Runtime.Serialization.EnumMember()]
        Rejected = 3,

        [System.Runtime.Serialization.EnumMember()]
        Expired = 4,
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Flags()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ErrorCodes", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ErrorCodes
    {

        [System.Runtime.Serialization.EnumMember()]
        eInvalidUserPassword = 1,

        [System.Runtime.Serialization.EnumMember()]
        eAccessDenied = 2,

        [System.Runtime.Serialization.EnumMember()]
        eInvalidArguments = 4,

        [System.Runtime.Serialization.EnumMember()]
        eSessionExpired = 8,

        [System.Runtime.Serialization.EnumMember()]
        eMaxSessionsReached = 16,

        [System.Runtime.Serialization.EnumMember()]
        eAccountLocked = 32,

        [System.Runtime.Serialization.EnumMember()]
        eUnknown = 64,

        [System.Runtime.Serialization.EnumMember()]
        eTokenExpired = 128,

        [System.Runtime.Serialization.EnumMember()]
        eAccountDeactivated = 256,

        [System.Runtime.Serialization.EnumMember()]
        eNoCounsellingSheetForDin = 512,

        [System.Runtime.Serialization.EnumMember()]
        eInvalidOperation = 1024,

        [System.Runtime.Serialization.EnumMember()]
        eCannotUnassign = 2048,
    }
}
