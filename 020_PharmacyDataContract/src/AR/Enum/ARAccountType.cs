/*
 * Receivable account kinds; PostPay, value 0, is the default(ARAccountType).
 */
using Infrastructure.Common;
using System;

namespace Pharmacy.DataContract.AR.Enum
{
    public enum ARAccountType
    {
        PostPay = 0,
        PrePay = 1,
        Patient = 2
    }
}
