/*
 * Three case settings; UpperCase is 0, so it is the default value.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    public enum SigFormConfiguration
    {
        UpperCase = 0,
        LowerCase = 1,
        None = 2
    }
}
