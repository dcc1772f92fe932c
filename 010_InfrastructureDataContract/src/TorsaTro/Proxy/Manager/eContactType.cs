namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Types de contact
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eContactType")]
    public enum eContactType : int
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 0,

        /// <summary>
        /// Cellulaire
        /// </summary>
        [EnumMember(Value = "Cellular")]
        Cellular = 1,
        
        /// <summary>
        /// Courriel
        /// </summary>
        [EnumMember(Value = "Email")]
        Email = 2,
        
        /// <summary>
        /// Ecole
        /// </summary>
        [EnumMember(Value = "School")]
        School = 3,
        
        /// <summary>
        /// Famille
        /// </summary>
        [EnumMember(Value = "Relatives")]
        Relatives = 4,

        /// <summary>
        /// Halte-garderie
        /// </summary>
        [EnumMember(Value = "DayNursery")]
        DayNursery = 5,
        

        /// <summary>
        /// Pager
        /// </summary>
        [EnumMember(Value = "Pager")]
        Pager = 6,

        /// <summary>
        /// Résidence
        /// </summary>
        [EnumMember(Value = "Home")]
        Home = 7,

        /// <summary>
        /// Travail
        /// </summary>
        [EnumMember(Value = "Work")]
        Work = 8,

        /// <summary>
        /// Parent ou tuteur
        /// </summary>
        [EnumMember(Value = "ParentOrGuardian")]
        ParentOrGuardian = 9,

        /// <summary>
        /// Commentaires
        /// </summary>
        [EnumMember(Value = "Comments")]
        Comments = 10,

        /// <summary>
        /// Autre 
        /// </summary>
        [EnumMember(Value = "Other")]
        Other = 999,
    }
}
