/*
 * Pack size levels stored as a byte, ordered from the smallest, Unit 0, up to Commercialisation 5.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PackSizeLevel))]
    public enum PackSizeLevel : byte
    {
        Unit = 0,

        SubPack = 1,

        Pack = 2,

        Case = 3,

        Prescription = 4,

        Commercialisation = 5,
    }
}
