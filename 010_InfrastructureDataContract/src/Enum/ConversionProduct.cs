using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
#pragma warning disable CS8981

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.ConversionProduct))]
    public enum ConversionProduct
    {
        /// <summary>
        /// Flags naming the product fields a conversion carries over. For example, Supplier |
        /// QtyOnHand gives 0x3. Some bits, such as 0x40 and 0x200, are unused.
        /// </summary>
        None = 0,
        Supplier = 0x1,
        QtyOnHand = 0x2,
        MinimumQtyRequired = 0x4,
        MaximumQtyRequired = 0x8,
        Priority = 0x10,

        FeeTableGroupAndCode = 0x20,

        Markup = 0x80,

        PricePersonalization = 0x100,

        AcquisitionCost = 0x800,
        /// <summary>
        /// Jumps to bit 17, leaving bits 12 to 16 unassigned.
        /// </summary>
        PriceByQuantity = 0x20000,
        InventoryManaged = 0x40000
    }
}
