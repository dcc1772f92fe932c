namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Types de contrôle d'HCS
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "ePHNType")]
    public enum ePHNType : int
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        [EnumMember(Value = "Unknown")]
        Unknown = 0,

        /// <summary>
        /// Alberta
        /// </summary>
        [EnumMember(Value = "Alberta")]
        Alberta = 1,
        
        /// <summary>
        /// Colombie britanique
        /// </summary>
        [EnumMember(Value = "BritishColumbia")]
        BritishColumbia = 2,
        
        /// <summary>
        /// Manitoba
        /// </summary>
        [EnumMember(Value = "Manitoba")]
        Manitoba = 3,
        
        /// <summary>
        /// Nouveau Brunswick
        /// </summary>
        [EnumMember(Value = "NewBrunswick")]
        NewBrunswick = 4,
        
        /// <summary>
        /// Terre neuve et Labrador
        /// </summary>
        [EnumMember(Value = "Newfoundland")]
        Newfoundland = 5,
        
        /// <summary>
        /// Nouvelle écosse
        /// </summary>
        [EnumMember(Value = "NovaScotia")]
        NovaScotia = 6,
        
        /// <summary>
        /// Nunavut
        /// </summary>
        [EnumMember(Value = "Nunavut")]
        Nunavut = 7,
        
        /// <summary>
        /// Territoire du nord ouest
        /// </summary>
        [EnumMember(Value = "NWT")]
        NWT = 8,

        /// <summary>
        /// Ontario
        /// </summary>
        [EnumMember(Value = "Ontario")]
        Ontario = 9,

        /// <summary>
        /// Ile du prince édouard
        /// </summary>
        [EnumMember(Value = "PEI")]
        PEI = 10,

        /// <summary>
        /// Québec
        /// </summary>
        [EnumMember(Value = "Quebec")]
        Quebec = 11,
        
        /// <summary>
        /// Saskatchewan
        /// </summary>
        [EnumMember(Value = "Saskatchewan")]
        Saskatchewan = 12,
        
        /// <summary>
        /// Yukon
        /// </summary>
        [EnumMember(Value = "Yukon")]
        Yukon = 13,

        /// <summary>
        /// Défense nationale canada
        /// </summary>
        [EnumMember(Value = "CanadianForces")]
        CanadianForces = 14,

        /// <summary>
        /// RCMP
        /// </summary>
        [EnumMember(Value = "RCMP")]
        RCMP = 15,

        /// <summary>
        /// Numéro secondaire garderie
        /// </summary>
        [EnumMember(Value = "NSG")]
        NSG = 16,
        
        /// <summary>
        /// Numéro secondaire pour les etudiants
        /// </summary>
        [EnumMember(Value = "NSOU")]
        NSOU = 17,
        
        /// <summary>
        /// Réadaptation
        /// </summary>
        [EnumMember(Value = "CorrectionalService")]
        CorrectionalService = 18,
        
        /// <summary>
        /// Affaires autochtones et Nord Canada
        /// </summary>
        [EnumMember(Value = "IndianNorthernAffairs")]
        IndianNorthernAffairs = 19,

        /// <summary>
        /// Anciens combattants
        /// </summary>
        [EnumMember(Value = "VeteranAffairs")]
        VeteranAffairs = 20,
    }
}
