namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Niveaux hierarchique
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes", Name = "eHierarchicalLevel")]
    public enum eHierarchicalLevel : short
    {
        /// <summary>
        /// Aucune
        /// </summary>
        [EnumMember(Value = "None")]
        None = 0x00,

        /// <summary>
        /// Niveau maximum celui de la pharmacie.
        /// </summary>
        [EnumMember(Value = "Pharmacy")]
        Pharmacy = 0x01,

        /// <summary>
        /// Niveau maximum taille de la province
        /// </summary>
        [EnumMember(Value = "Province")]
        Province = 0x02,

        /// <summary>
        /// Niveau maximum taille de l'enseigne
        /// </summary>
        [EnumMember(Value = "Tenant")]
        Tenant = 0x03,

        /// <summary>
        /// Niveau maximum toutes le pharmacy
        /// </summary>
        [EnumMember(Value = "AllPharmacies")]
        AllPharmacies = 0x04,

        /// <summary>
        /// Niveau maximum taille de la région
        /// </summary>
        [EnumMember(Value = "Region")]
        Region = 0x05,

        /// <summary>
        /// Etablissement
        /// </summary>
        [EnumMember(Value = "Establishment")]
        Establishment = 0x06,
    }
}
