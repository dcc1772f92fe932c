using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Configuration category to associate with the field to know if
    /// </summary>
    [EnumResource(typeof(Resources.Enum.ConfigurationCategory))]
    public enum ConfigurationCategory : short
    {
        /// <summary>
        ///  Configuration applicables aux infrastructures centrales (CDM)
        ///  seule la pharmacie methode demo appartient à cette section
        /// </summary>
        Cdm = 0,

        /// <summary>
        /// Configuration applicables a toutes les pharmacies d'une province
        /// seulmeent des section avec ce status utilise les nouvelle methode
        /// pour faire la mise a jour des setting
        /// </summary>
        Province = 1000,

        /// <summary>
        /// Donne propre a la pharmacie
        /// </summary>
        Tenant = 2000,

        /// <summary>
        /// Configuration spécifique a un ordi tel que inprise du fax, taux d'impression des compliance pack, path du logiciel de Crown Vision
        /// </summary>
        Workstation = 4000,

        /// <summary>
        /// Configuration specifique a l'utilisateur comme les preference reliees aux taille des dialog 
        /// </summary>
        User = 5000,
    }
}
