/*
 * When deferred prescriptions are sent; Always is 0, the default, and Never is 2.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Before Send Prescription
    /// </summary>
    [EnumResource(typeof(Resources.Enum.PharmacyLinkSendDeferredRx))]
    public enum PharmacyLinkSendDeferredRx
    {
        Always,
        OnlyIfRxEntryValidationSignOffIsDone,
        Never
    }
}
