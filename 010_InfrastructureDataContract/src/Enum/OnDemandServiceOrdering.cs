/*
 * Ordering services as bit flags; both together give 1 | 2 = 3, and None is 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.OnDemandServiceOrdering))]
    public enum OnDemandServiceOrdering
    {
        None = 0,
        MinMaxDynamicValuesCalculation = 1 << 0,
        MolecularInventory = 1 << 1
    }
}
