namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Entité assigné
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eAssignmentEntity")]
    [System.Flags]
    public enum eAssignmentEntity : short
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0x00,
        
        /// <summary>
        /// Aidant naturel
        /// </summary>
        [EnumMember(Value = "Caregiver")]
        Caregiver = 0x01,

        /// <summary>
        /// Établissement
        /// </summary>
        [EnumMember(Value = "Facility")]
        Facility = 0x02
    }
}
