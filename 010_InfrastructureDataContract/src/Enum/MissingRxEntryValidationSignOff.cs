/*
 * Notice chosen for rx entry validation sign-off; NoNotification is 0 and therefore the default.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.MissingRxEntryValidationSignOff))]
    public enum MissingRxEntryValidationSignOff
    {
        NoNotification,
        RxSignedVerbalDeferred,
        DeferredRxSignedVerbal
    }
}
