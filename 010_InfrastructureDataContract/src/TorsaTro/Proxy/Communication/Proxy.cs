namespace Infrastructure.DataContract.TorsaTro.Proxy.Communication
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ErrorCodes", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum ErrorCodes {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidUserPassword = 1,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccessDenied = 2,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidArguments = 4,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eSessionExpired = 8,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eMaxSessionsReached = 16,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountLocked = 32,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eUnknown = 64,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eTokenExpired = 128,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eAccountDeactivated = 256,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eNoCounsellingSheetForDin = 512,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eInvalidOperation = 1024,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        eCannotUnassign = 2048,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileStoreFormatCode", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    public enum FileStoreFormatCode : sbyte {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bmp,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gif,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jpeg,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Png,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pdf,
    }
}
