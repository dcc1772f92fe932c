/*
 * Bit flags for sorting: the low twelve bits give each column an ascending and a descending bit,
 * and the higher bits name sort fields.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SortingOptions))]
    public enum SortingOptions
    {
        None = 0,
        /// <summary>
        /// Each column takes two adjacent bits, e.g. DispenseDate uses 1 and 2, so a combined value
        /// of 5 holds DispenseDateAscending and BrandNameAscending.
        /// </summary>
        DispenseDateAscending = 1,
        DispenseDateDescending = 2,
        BrandNameAscending = 4,
        BrandNameDescending = 8,
        PrescriberAscending = 16,
        PrescriberDescending = 32,
        RxNumberAscending = 64,
        RxNumberDescending = 128,
        PrescriptionDateAscending = 256,
        PrescriptionDateDescending = 512,
        StatusAscending = 1024,
        StatusDescending = 2048,
        /// <summary>
        /// Sort fields offered by the Rx sorting shortcuts.
        /// </summary>
        Drug = 4096,
        /// <summary>
        /// Field members keep doubling after Drug up to AutomationId = 8388608 (bit 23), so none
        /// overlaps a direction bit.
        /// </summary>
        Patient = 8192,
        RxNumber = 16384,
        Status = 32768,
        HoldStatus = 65536,
        Due = 131072,
        Supply = 262144,
        Category = 524288,
        StatusEntered = 1048576,
        PrintStatus = 2097152,
        Source = 4194304,
        AutomationId = 8388608
    }
}
