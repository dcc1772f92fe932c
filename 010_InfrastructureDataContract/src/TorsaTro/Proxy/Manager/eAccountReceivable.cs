namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Types de receveurs
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eAccountReceivable")]
    public enum eAccountReceivable : int
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Compte personel
        /// </summary>
        [EnumMember(Value = "Personnal")]
        Personnal = 1,
        
        /// <summary>
        /// Compte familial
        /// </summary>
        [EnumMember(Value = "Family")]
        Family = 2,
        
        /// <summary>
        /// Compte en etablisement
        /// </summary>
        [EnumMember(Value = "Facility")]
        Facility = 3,
        
        /// <summary>
        /// Compte point de servive
        /// </summary>
        [EnumMember(Value = "POS")]
        POS = 4
    }
}
