namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Types de compte
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eAccountType")]
    public enum eAccountType : int
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 0,
        
        /// <summary>
        /// Utilisateur Standard
        /// </summary>
        [EnumMember(Value = "User")]
        User = 1,
        
        /// <summary>
        /// Agent de pharmacie
        /// </summary>
        [EnumMember(Value = "Agent")]
        Agent = 2,
        
        /// <summary>
        /// Administrateur d'enseigne
        /// </summary>
        [EnumMember(Value = "BannerAdmin")]
        BannerAdmin = 3,
        
        /// <summary>
        /// Administrateur Pharmacie
        /// </summary>
        [EnumMember(Value = "PharmacyAdmin")]
        PharmacyAdmin = 4,
        
        /// <summary>
        /// Administrateur Général
        /// </summary>
        [EnumMember(Value = "SuperAdmin")]
        SuperAdmin = 5,
        
        /// <summary>
        /// Aidant Naturels
        /// </summary>
        [EnumMember(Value = "Caregivers")]
        Caregivers = 6,
        
        /// <summary>
        /// Gestionnaires famille
        /// </summary>
        [EnumMember(Value = "FamilyManager")]
        FamilyManager = 7,
        
        /// <summary>
        /// Agents externe
        /// </summary>
        [EnumMember(Value = "ExternalAgent")]
        ExternalAgent = 8,
        
        /// <summary>
        /// Représentant du service a la clientèle
        /// </summary>
        [EnumMember(Value = "CustomerServiceRepresentative")]
        CustomerServiceRepresentative = 9,

        /// <summary>
        /// Visualisateur de rapport
        /// </summary>
        [EnumMember(Value = "ReportViewer")]
        ReportViewer = 10,

        /// <summary>
        /// Agent de CLSC
        /// </summary>
        [EnumMember(Value = "ClinicAgent")]
        ClinicAgent = 11,

        /// <summary>
        /// Gestionnaire de CLSC
        /// </summary>
        [EnumMember(Value = "ClinicManager")]
        ClinicManager = 12,

        /// <summary>
        /// Implementeur 
        /// </summary>
        [EnumMember(Value = "Implementor")]
        Implementor = 13,

        /// <summary>
        /// Superviseur du service à la clientèle
        /// </summary>
        [EnumMember(Value = "CustomerServiceSupervisor")]
        CustomerServiceSupervisor = 14,

        /// <summary>
        /// Agent EMAR
        /// </summary>
        [EnumMember(Value = "EmarAgent")]
        EmarAgent = 15
    }
}
