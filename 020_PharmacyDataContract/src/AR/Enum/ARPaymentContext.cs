/*
 * Context of a payment; Standard, value 0, is the default.
 */
using System;

namespace Pharmacy.DataContract.AR.Enum
{
    public enum ARPaymentContext
    {
        Standard = 0,
        ForcedFromSupport = 1
    }
}
