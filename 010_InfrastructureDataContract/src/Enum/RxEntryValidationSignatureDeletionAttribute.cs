/*
 * One bit per Rx entry attribute, from 0x01 to 0x400, so any subset of the eleven fits in one
 * value; for example, WrittenDate | Sig gives 0x102.
 */
using System;
using Infrastructure.DataContract.Attributes;
using RxEntryValidationSignatureDeletionAttributeRes = Infrastructure.DataContract.Resources.Enum.RxEntryValidationSignatureDeletionAttribute;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the late properties of an RXEntry
    /// </summary>
    [Flags]
    [EnumResource(typeof(RxEntryValidationSignatureDeletionAttributeRes))]
    public enum RxEntryValidationSignatureDeletionAttribute
    {
        None = 0x00,
        QtyPrescribed = 0x01,
        WrittenDate = 0x02,
        NumberOfRefills = 0x04,
        ProductFirstService = 0x08,
        StopDate = 0x10,
        TotalQtyPrescribed = 0x20,
        DaysSupply = 0x40,
        HoaCalendar = 0x80,
        Sig = 0x100,
        Indication = 0x200,
        /// <summary>
        /// Prescriber is the highest bit, 0x400 (1024); all eleven bits set give 0x7FF.
        /// </summary>
        Prescriber = 0x400
    }
}
