/*
 * Pack unit kinds as bit flags, so Unit | Case = 1 | 4 = 5; None is 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.PackUnitType))]
    public enum PackUnitType
    {
        None = 0,

        Unit = 1 << 0,

        Pack = 1 << 1,

        Case = 1 << 2,

        Display = 1 << 3,

        Other = 1 << 4,
    }
}
