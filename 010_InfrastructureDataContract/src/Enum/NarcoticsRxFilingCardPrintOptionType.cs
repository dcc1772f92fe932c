/*
 * Print and preview choices as single bits that can be OR-ed, e.g. PrintOnRxRefill |
 * PrintOnRxRefillGroup = 1 | 4 = 5.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.NarcoticsRxFilingCardPrintOptionType))]
    public enum NarcoticsRxFilingCardPrintOptionType
    {
        None = 0,
        PrintOnRxRefill = 1 << 0,
        PreviewOnRxRefill = 1 << 1,
        PrintOnRxRefillGroup = 1 << 2
    }
}
