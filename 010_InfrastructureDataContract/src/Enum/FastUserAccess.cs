/*
 * Combinable access flags: Disable is 0, Password 1, Pin 2, and All is their union, 3;
 * HasFlag(Disable) is true for any value.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.FastUserAccess))]
    public enum FastUserAccess
    {
        Disable = 0x00,
        Password = 0x01,
        Pin = 0x2,
        /// <summary>
        /// Both password and pin access.
        /// </summary>
        All = Password | Pin
    }
}
