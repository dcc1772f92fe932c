/*
 * Deactivation reasons, numbered 0 to 8 in order, with Other fixed at 1000.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.TorsaTro;

namespace Pharmacy.DataContract.TorsaTro.Enum
{
    [EnumResource(typeof(Ressource.TorsaTro.TorsaTroDeactivationReason))]
    public enum TorsaTroDeactivationReason
    {
        AccountNeverActivated,
        InactiveAccount,
        ConsentExpired,
        MoveToAnotherLocation,
        MoveToAnotherPharmacy,
        FindWebsiteDifficultToUse,
        FindTheServiceUnreliable,
        FindTheWebsiteToBeInflexible,
        DoNotLikeThisService,
        /// <summary>
        /// The gap after 8 lets new reasons take values below 1000 without moving Other.
        /// </summary>
        Other = 1_000
    }
}
