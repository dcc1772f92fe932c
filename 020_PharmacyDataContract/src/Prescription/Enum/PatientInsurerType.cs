using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// Payeur de la facture du client
    /// </summary>
    [EnumResource(typeof(Ressource.Prescription.Enum.PatientInsurerType))]
    public enum PatientInsurerType
    {
        /// <summary>
        /// Régie d'assurance maladie du québec
        /// </summary>
        Ramq,
        /// <summary>
        /// Assurance prive
        /// </summary>
        Private,
        /// <summary>
        /// Aucun
        /// </summary>
        None,
        /// <summary>
        /// Ministère de la Défense nationale
        /// </summary>
        NationalDefence,
        /// <summary>
        /// Gendarmerie royale du Canada
        /// </summary>
        Rcmp,
        /// <summary>
        /// Non inscrits des Premières Nations et des Inuits
        /// </summary>
        NihbFirstNation,
        /// <summary>
        /// Anciens combattants
        /// </summary>
        Veterans,
        /// <summary>
        /// Réfugiés
        /// </summary>
        Refugees,
    }
}
