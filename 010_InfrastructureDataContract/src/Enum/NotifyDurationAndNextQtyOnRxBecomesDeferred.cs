/*
 * Action when an rx becomes deferred: no notice (0), show a notice, or recalculate and then show
 * it.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.NotifyDurationAndNextQtyOnRxBecomesDeferred))]
    public enum NotifyDurationAndNextQtyOnRxBecomesDeferred
    {
        NoNotification = 0,
        DisplayNotification = 1,
        RecalculateAndDisplayNotification = 2
    }
}
