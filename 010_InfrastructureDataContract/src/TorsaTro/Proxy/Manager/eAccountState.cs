namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// État du compte
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eAccountState")]
    public enum eAccountState : int
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Actif
        /// </summary>
        [EnumMember(Value = "Active")]
        Active = 1,
        
        /// <summary>
        /// Désactivé
        /// </summary>
        [EnumMember(Value = "Deactived")]
        Deactived = 2,
        
        /// <summary>
        /// Consentement
        /// </summary>
        [EnumMember(Value = "Consent")]
        Consent = 3,
        
        /// <summary>
        /// Expiré
        /// </summary>
        [EnumMember(Value = "Expired")]
        Expired = 4,
        
        /// <summary>
        /// Expiré Majorité
        /// </summary>
        [EnumMember(Value = "ExpiredMajority")]
        ExpiredMajority = 5,
        
        /// <summary>
        /// Non confirmation
        /// </summary>
        [EnumMember(Value = "Unconfirmed")]
        Unconfirmed = 6,
    }
}
