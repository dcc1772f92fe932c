using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MissingContentContainerValidationSignOff))]
    public enum MissingContentContainerValidationSignOff
    {
        /// <summary>
        /// Aucune notification
        /// </summary>
        NoNotification,
        /// <summary>
        /// Avertir : L'ordonnance différée sera annulée
        /// </summary>
        NotifyAndCancelRefill,
        /// <summary>
        /// Avertir : L'ordonnance différée ne sera pas renouvelée. Voulez-vous modifier l'ordonnance précédente pour permettre sa facturation ?
        /// </summary>
        NotifyAndAllowSigningPreviousDispenseAfterRefill
    }
}
