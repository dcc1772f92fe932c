/*
 * Flags for balance-owing printing with Manual at 0. Because HasFlag(0) is always true, Manual
 * cannot be tested with HasFlag. A combination such as WithoutBasketPrint |
 * BasketPrintNextDispense is 5.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.BalanceOwingPrintingOption))]
    public enum BalanceOwingPrintingOption
    {
        Manual                                                = 0,
        WithoutBasketPrint                                    = 1,
        WithoutBasketPreview                                  = 2,
        BasketPrintNextDispense                   = 4,
        BasketPreviewNextDispense                 = 8,
        BasketPrintNextDispenseAndDeliveryLabel   = 16,
        BasketPreviewNextDispenseAndDeliveryLabel = 32
    }
}
