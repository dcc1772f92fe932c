using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Configuration de confirmation de la suppresion de element d'une ordonance
    /// </summary>
    [Flags]
    [EnumResource(typeof(AskConfirmationRxDeletion))]
    public enum DeletionConfirmation
    {
        /// <summary>
        /// None is 0 and means no confirmation is asked. The bits combine, so OnRx | OnDispense =
        /// 3.
        /// </summary>
        None = 0,

        /// <summary>
        /// Sur la supression d'un Service
        /// </summary>
        OnDispense = 1,

        /// <summary>
        /// Sur la supresion d'un Rx
        /// </summary>
        OnRx = 2,

        /// <summary>
        /// Demande de confirmation lors d'une demande de suppression d'un transfert en sortie.
        /// </summary>
        OnTransferOut = 4,

        /// <summary>
        /// Demande de confirmation lors d'une demande de suppression d'un transfert en entré.
        /// </summary>
        OnTransferIn = 8
    }
}
