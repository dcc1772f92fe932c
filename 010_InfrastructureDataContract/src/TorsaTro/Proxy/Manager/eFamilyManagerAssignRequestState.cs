namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// États des demandes d'assignation de gestionnaire famille
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eFamilyManagerAssignRequestState")]
    public enum eFamilyManagerAssignRequestState : int
    {
        /// <summary>
        /// Tous
        /// </summary>
        [EnumMember(Value = "All")]
        All = 0,

        /// <summary>
        /// En attente
        /// </summary>
        [EnumMember(Value = "Pending")]
        Pending = 1,

        /// <summary>
        /// Acceptée
        /// </summary>
        [EnumMember(Value = "Accepted")]
        Accepted = 2,
        
        /// <summary>
        /// Décliné
        /// </summary>
        [EnumMember(Value = "Declined")]
        Declined = 3,
        
        /// <summary>
        /// Révoquée
        /// </summary>
        [EnumMember(Value = "Revoked")]
        Revoked = 4,

        /// <summary>
        /// Intervalle expiré
        /// </summary>
        [EnumMember(Value = "Expired")]
        Expired = 5
    }
}
