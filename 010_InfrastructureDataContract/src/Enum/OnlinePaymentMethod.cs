/*
 * Payment timing as bit flags; accepting both gives Prepaid | Postpaid = 1 | 2 = 3.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.OnlinePaymentMethod))]
    public enum OnlinePaymentMethod
    {
        None = 0,
        Prepaid = 1 << 0,
        Postpaid = 1 << 1,
    }
}
