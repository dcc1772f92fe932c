namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Languages
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eLanguage")]
    public enum eLanguage : int
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 0,

        /// <summary>
        /// French
        /// </summary>
        [EnumMember(Value = "French")]
        French = 1,
        
        /// <summary>
        /// English
        /// </summary>
        [EnumMember(Value = "English")]
        English = 2,
        
        /// <summary>
        /// Italian
        /// </summary>
        [EnumMember(Value = "Italian")]
        Italian = 3,
        
        /// <summary>
        /// Spanish
        /// </summary>
        [EnumMember(Value = "Spanish")]
        Spanish = 4,
        
        /// <summary>
        /// Vietnamese
        /// </summary>
        [EnumMember(Value = "Vietnamese")]
        Vietnamese = 5,
        
        /// <summary>
        /// Chinese
        /// </summary>
        [EnumMember(Value = "Chinese")]
        Chinese = 6,
    }
}
