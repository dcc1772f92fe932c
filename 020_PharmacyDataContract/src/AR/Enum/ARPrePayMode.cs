/*
 * Prepay charging modes numbered 0 to 4, linked through EnumResource to the resource type of the
 * same name. An unset value reads as ConfirmBeforePay.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.AR.Enum;
using System;

namespace Pharmacy.DataContract.AR.Enum
{
    [EnumResource(typeof(Ressource.AR.Enum.ARPrePayMode))]
    public enum ARPrePayMode
    {
        ConfirmBeforePay = 0,
        AutoCharge = 1,
        PharmacyDefaultPayment = 2,
        PaymentAtPickup = 3,
        NoCharge = 4
    }
}
