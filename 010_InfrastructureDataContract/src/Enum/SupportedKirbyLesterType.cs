/*
 * Flags stored in a ulong, with resource text; KLSR and KL1Plus are bits 0 and 1, so a value of 3
 * holds both.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SupportedKirbyLesterType))]
    public enum SupportedKirbyLesterType: ulong
    {
        None = 0,
        KLSR = (1 << 0),
        KL1Plus = (1 << 1),
    }
}
