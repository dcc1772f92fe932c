namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Conditions extras (selon détection de chaque objet UserAccount)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "UserAccountExtendedInfoCode")]
    [System.Flags]
    public enum UserAccountExtendedInfoCode : int
    {
        /// <summary>
        /// A: Aucun 
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0x00,

        /// <summary>
        /// P: Preferenles
        /// </summary>
        [EnumMember(Value = "AccountPreferences")]
        AccountPreferences = 0x01,

        /// <summary>
        /// G: Groupes
        /// </summary>
        [EnumMember(Value = "AccountGroups")]
        AccountGroups = 0x02,

        /// <summary>
        /// A: alias
        /// </summary>
        [EnumMember(Value = "AccountAliases")]
        AccountAliases = 0x04,

        /// <summary>
        /// A: Assigné
        /// </summary>
        [EnumMember(Value = "AccountAssigned")]
        AccountAssigned = 0x08,
        
        /// <summary>
        /// D: Detail
        /// </summary>
        [EnumMember(Value = "PatientDetail")]
        PatientDetail = 0x10,
        
        /// <summary>
        /// L: Last Refills
        /// </summary>
        [EnumMember(Value = "PatientDetailLastRefills")]
        PatientDetailLastRefills = 0x20,
        
        /// <summary>
        /// T: Tous
        /// </summary>
        [EnumMember(Value = "All")]
        All = 0xFF
    }
}
