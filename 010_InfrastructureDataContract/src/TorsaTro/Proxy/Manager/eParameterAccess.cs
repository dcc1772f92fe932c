namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Access des paramètres
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eParameterAccess")]
    [System.Flags]
    public enum eParameterAccess : byte
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0x00,
        
        /// <summary>
        /// Read
        /// </summary>
        [EnumMember(Value = "Read")]
        Read = 0x01,
        
        /// <summary>
        /// Write
        /// </summary>
        [EnumMember(Value = "Write")]
        Write = 0x02,

        /// <summary>
        /// ReadWrite
        /// </summary>
        [EnumMember(Value = "ReadWrite")]
        ReadWrite = Read | Write
        
    }
}
