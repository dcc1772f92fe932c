using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The codes are explicit from 0 to 2; AutomaticFullTransfer is 0, the default.
    /// </summary>
    [EnumResource(typeof(Resources.Enum.DefaultTransferOutMode))]
    public enum DefaultTransferOutMode
    {
        /// <summary>
        /// Transfert complet automatique
        /// </summary>
        AutomaticFullTransfer = 0,

        /// <summary>
        ///  Transfert automatique des renouvellements transférés
        /// </summary>
        AutomaticTransferredRefills = 1,

        /// <summary>
        /// Affiche un form de modification des transfert avant la sauvegarde 
        /// </summary>
        ModifyTransfersBeforeSaving = 2
    }
}
