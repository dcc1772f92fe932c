/*
 * Packaging-type flags stored in a ulong, with resource text; members use bits 0 to 26, and
 * BasedOnRxDistributionMode uses bit 32.
 */
using Infrastructure.DataContract.Attributes;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SupportedSynMedPackagingType))]
    public enum SupportedSynMedPackagingType: ulong
    {
        None = 0,
        /// <summary>
        /// Shifts up to 1 &lt;&lt; 26 stay within int range and convert to ulong as positive
        /// values.
        /// </summary>
        Dispill = (1 << 0),
        Dispill28Days = (1 << 1),
        DispillCaHybrid7Days = (1 << 2),
        DispillCaHybrid28Days = (1 << 3),
        DistriMedic7Days = (1 << 4),
        DistriMedic28Days = (1 << 5),
        DistriMedic11Alv7Days = (1 << 6),
        DistriMedic11Alv28Days = (1 << 7),
        DrugPackage7Days = (1 << 8),
        DrugPackage31Days = (1 << 9),
        EcoPill7Days = (1 << 10),
        EcoPill28Days = (1 << 11),
        FlexRx7Days = (1 << 12),
        FlexRx28Days = (1 << 13),
        Jones = (1 << 14),
        Jones28Days = (1 << 15),
        Manrex = (1 << 16),
        Mot35Days = (1 << 17),
        Mts7Days = (1 << 18),
        Mts20530Days = (1 << 19),
        MtsLs204207Days = (1 << 20),
        MtsLs2042028Days = (1 << 21),
        Mts31 = (1 << 22),
        JonesQ7Days = (1 << 23),
        JonesQ28Days = (1 << 24),
        RxMapPerforated7Days = (1 << 25),
        PRECISvials = (1 << 26),
        /// <summary>
        /// The 1 is cast to ulong before shifting because, on an int, 1 &lt;&lt; 32 shifts by 32
        /// mod 32 = 0 and yields 1, which would collide with Dispill.
        /// </summary>
        BasedOnRxDistributionMode = ((ulong)1 << 32),
    }
}
