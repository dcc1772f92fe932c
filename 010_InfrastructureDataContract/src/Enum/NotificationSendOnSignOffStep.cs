using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Step in sign off module to occur notification modal
    /// </summary>
    [EnumResource(typeof(Resources.Enum.NotificationSendOnSignOffStep))]
    public enum NotificationSendOnSignOffStep
    {
        /// <summary>
        /// Soumettre à la production + Imprimer le papier
        /// Imprimeur des papiers
        /// Soumettre à la production
        /// Choix de dates de production et Soumettre à la production
        /// Terminer + Imprimer le papier
        /// Terminer
        /// Choix de dates de production et terminer
        /// </summary>
        DrugUtilizationReview,

        /// <summary>
        /// Saisie de temps + Sauvegarder
        /// Sauvegarder la saisie de temps
        /// </summary>
        FillStation,

        /// <summary>
        /// Avec conditionnement - Imprimer PEIC + Imprimer la feuille + Imprimer PCU
        /// Avec conditionnement - Imprimer la feuille + Imprimer PCU
        /// Avec conditionnement - Imprimer PEIC + Imprimer la feuille
        /// Avec conditionnement - Imprimer la feuille seulement
        /// Avec conditionnement - Imprimer PEIC + Imprimer PCU
        /// Avec conditionnement - Imprimer PCU seulement
        /// Avec conditionnement - Imprimer PEIC seulement
        /// Sans conditionnement - Imprimer PEIC + Imprimer la feuille
        /// Sans conditionnement - Imprimer la feuille seulement
        /// Sans conditionnement - Imprimer PEIC seulement
        /// </summary>
        ContentContainerValidation,

        /// <summary>
        /// Afficher l'étiquette  + Fabriquer et Terminer
        /// Afficher l'étiquette  + Terminer
        /// Fabriquer et Terminer
        /// Terminer
        /// </summary>
        RxEntryValidation,

        /// <summary>
        /// Avec conditionnement - Imprimer PCU + Voir PEIC + Voir la feuille
        /// Avec conditionnement - Imprimer PCU + Voir la feuille
        /// Avec conditionnement - Imprimer PCU + Voir PEIC
        /// Avec conditionnement - Imprimer PCU seulement
        /// Avec conditionnement - Voir PEIC + Voir la feuille
        /// Avec conditionnement - Voir la feuille seulement
        /// Avec conditionnement - Voir PEIC seulement
        /// Sans conditionnement - Imprimer PCU
        /// Sans conditionnement - Voir PEIC + Voir la feuille
        /// Sans conditionnement - Voir la feuille
        /// Sans conditionnement - Voir PEIC
        /// Sans conditionnement - Bouton Fermer
        /// </summary>
        DelegationContentContainerValidation
    }
}
