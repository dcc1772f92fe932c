using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.OutputSignatureReasonType))]
    public enum OutputSignatureReasonType
    {
        /// <summary>
        /// Autres
        /// </summary>
        Other,
        /// <summary>
        /// Pilulier obsolète
        /// </summary>
        ObsoleteCompliancePack,
        /// <summary>
        /// Avec conditionnement - Imprimer PCU (Voir PEIC, Voir feuille) / Fermer + Avec conditionnement - Imprimer PEIC (Voir feuille, Imprimer PCU) / Fermer + Sans conditionnement - Imprimer PCU (Voir PEIC, Voir la feuille) / Fermer + Sans conditionnement - Imprimer PEIC (Imprimer PCU, Voir la feuille) / Fermer + Sans conditionnement - Voir la feuille (Voir PEIC, Imprimer PCU) / Fermer
        /// </summary>
        AutomaticSignOff,
        /// <summary>
        /// Mauvais produit
        /// </summary>
        WrongProduct,
        /// <summary>
        /// Mauvais dosage
        /// </summary>
        WrongStrength,
        /// <summary>
        /// Mauvaise forme
        /// </summary>
        WrongForm,
        /// <summary>
        /// Doses manquantes
        /// </summary>
        MissingDoses,
        /// <summary>
        /// Erreur dans le sig
        /// </summary>
        ErrorInDosage,
        /// <summary>
        /// Le dossier du patient a changé
        /// </summary>
        PatientFileHasChanged
    }
}
