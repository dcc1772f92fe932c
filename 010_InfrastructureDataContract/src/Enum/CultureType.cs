/*
 * Flags for the French and English cultures. Each single value maps through EnumString to a
 * culture name.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
#pragma warning disable CS8981

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.CultureType))]
    public enum CultureType
    {
        /// <summary>
        /// French | English is 3, which has no EnumString of its own.
        /// </summary>
        [EnumString("")]
        None = 0,

        [EnumString("fr-CA")]
        French = 1,

        [EnumString("en-CA")]
        English = 2
    }
}
