using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Options d'impression automatique de reçu
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.AutomaticReceiptPrintingOptions))]
    public enum AutomaticReceiptPrintingOptions
    {
        /// <summary>
        /// Aucune impression automatique du reçu
        /// </summary>
        None = 0,

        /// <summary>
        /// Imprimer le reçu lors de la création de la transaction ou d'une nouvelle ordonnance pour le patient. Cela comprend:
        /// Refill, Dispensation, Post dispensation dispense, professional services.
        /// </summary>
        PrintOnCreation = 1,

        /// <summary>
        /// Imprimer le reçu lors du renouvellement ou du remodelage d'une ordonnance. Cela comprend:
        /// Edit, Non rx est ignoré.
        /// </summary>
        PrintOnRefill = 2, 

        /// <summary>
        /// Étape de demande de confirmation de facture.
        /// </summary>
        PrintOnModification = 4, 

        /// <summary>
        /// Imprimer le reçu pour les produits en vente libre.
        /// </summary>
        IncludeOtcRx = 8
    }
}
