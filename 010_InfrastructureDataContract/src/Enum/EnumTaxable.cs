/*
 * Combinable tax flags, each with a Description label, where None at 0 means non-taxable. For
 * example Federal | Provincial is 0x3, while Federal | Harmonized is 0x5.
 */
using System;
using System.ComponentModel;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.EnumTaxable))]
    public enum EnumTaxable
    {
        [Description("Non-taxable")]
        None = 0x0,

        [Description("Federal")]
        Federal = 0x1,

        [Description("Provincial")]
        Provincial = 0x2,

        [Description("Harmonized")]
        Harmonized = 0x4,

        [Description("Provincial calculated on (subtotal + federal tax)")]
        ProvincialNonHarmonizedCalculationMethod = 0x8,

        /// <summary>
        /// Any is a bit of its own, 0x10, not the union of the other flags.
        /// </summary>
        [Description("Any")]
        Any = 0x10
    }
}
