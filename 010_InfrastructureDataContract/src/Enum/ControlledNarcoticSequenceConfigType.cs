/*
 * Flags that choose which numbers narcotic sequences apply to. Setting both TxNumbers and
 * RxNumbers gives 3.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Configuration Type for Narcotic sequence management
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.ControlledNarcoticSequenceConfigType))]
    public enum ControlledNarcoticSequenceConfigType
    {
        /// <summary>
        /// Zero, so no sequence numbering is managed.
        /// </summary>
        None = 0,

        TxNumbers = 1,

        RxNumbers = 2
    }
}
