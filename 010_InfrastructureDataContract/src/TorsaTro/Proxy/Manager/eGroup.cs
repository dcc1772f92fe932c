namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Groupes
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eGroup")]
    public enum eGroup : int
    {
        /// <summary>
        /// Utilisateurs généraux
        /// </summary>
        [EnumMember(Value = "Users")]
        Users = 1,

        /// <summary>
        /// Patients
        /// </summary>
        [EnumMember(Value = "Patients")]
        Patients = 7,
        
        /// <summary>
        /// Tuteurs et accompagnateurs
        /// </summary>
        [EnumMember(Value = "Caregivers")]
        Caregivers = 3,
        
        /// <summary>
        /// Agents de pharmacie
        /// </summary>
        [EnumMember(Value = "Agents")]
        Agents = 2,
        
        /// <summary>
        /// Administrateur pharmacie
        /// </summary>
        [EnumMember(Value = "PharmacyManagers")]
        PharmacyManagers = 4,
        
        /// <summary>
        /// Administrateurs
        /// </summary>
        [EnumMember(Value = "Administrators")]
        Administrators = 5,

        /// <summary>
        /// Administrateurs généraux
        /// </summary>
        [EnumMember(Value = "SuperAdministrators")]
        SuperAdministrators = 6,

        /// <summary>
        /// Gestionnaire famille
        /// </summary>
        [EnumMember(Value = "FamilyManager")]
        FamilyManager = 8,
        
        /// <summary>
        /// Agents externe
        /// </summary>
        [EnumMember(Value = "ExternalAgents")]
        ExternalAgents = 9,

        /// <summary>
        /// Représentant du service a la clientèle
        /// </summary>
        [EnumMember(Value = "CustomerServiceRepresentative")]
        CustomerServiceRepresentative = 10,

        /// <summary>
        /// Visualisateur de rapport
        /// </summary>
        [EnumMember(Value = "ReportViewer")]
        ReportViewer = 11,

        /// <summary>
        /// Agent de CLSC
        /// </summary>
        [EnumMember(Value = "ClinicAgents")]
        ClinicAgents = 12,

        /// <summary>
        /// Gestionnaire de CLSC
        /// </summary>
        [EnumMember(Value = "ClinicManagers")]
        ClinicManagers = 13,

        /// <summary>
        /// Implémenteurs
        /// </summary>
        [EnumMember(Value = "Implementors")]
        Implementors = 14,

        /// <summary>
        /// Supérviseurs du service à la clientèle
        /// </summary>
        [EnumMember(Value = "CustomerServiceSupervisors")]
        CustomerServiceSupervisors = 15,

        /// <summary>
        /// Agents EMAR
        /// </summary>
        [EnumMember(Value = "EmarAgents")]
        EmarAgents = 16
    }
}
