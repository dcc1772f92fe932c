using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Options d'impression automatique de reçu (AutomaticReceiptPrintingOptions) applicable si la facturation automatique est activée pour une transaction différée (postdated)
    /// </summary>
    [EnumResource(typeof(Resources.Enum.AutomaticPostdatedReceiptPrintingOptions))]
    public enum AutomaticPostdatedReceiptPrintingOptions
    {
        /// <summary>
        /// Ne pas imprimer le reçu
        /// </summary>
        DoNotPrintReceipt = 0,

        /// <summary>
        /// Imprimer automatiquement le reçu au moment de l'étape de facturation de la transaction
        /// </summary>
        PrintAutomaticallyAfterBillingStep = 1,

        /// <summary>
        /// Demander une confirmation de l'impression du reçu au moment de facturer la transaction
        /// </summary>
        ConfirmPrintingAfterBilling = 2
    }
}
