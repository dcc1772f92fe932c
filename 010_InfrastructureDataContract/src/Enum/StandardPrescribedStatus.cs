/*
 * Prescription statuses with resource text; implicit values run from New = 0 to Transfer = 5 in
 * declared order.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (StandardPrescribedStatusRes))]
    public enum StandardPrescribedStatus
    {
        New,
        Replacement,
        Renewal,
        PartialReplacement,
        Entry,
        Transfer
    }
}
