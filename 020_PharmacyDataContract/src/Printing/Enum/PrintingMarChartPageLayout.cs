using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Printing;

namespace Pharmacy.DataContract.Printing.Enum
{
    [EnumResource(typeof(Ressource.Printing.PrintingMarChartPageLayout))]
    public enum PrintingMarChartPageLayout
    {
        /// <summary>
        /// This layout represent the managed issue of the canvas. Only rxs that are in the compliance pack bucket need to be displayed.
        /// </summary>
        InCompliancePack = 1,
        /// <summary>
        /// This layout represent the non-managed issue of the canvas. Only rxs that are not in the compliance pack bucket need to be displayed.
        /// </summary>
        NotInCompliancePack = 2,
        /// <summary>
        /// Over counter rxs
        /// </summary>
        OverTheCounter = 3,
        /// <summary>
        /// PRN Products to be displayed only on the signature page
        /// </summary>
        Prn = 4,
        /// <summary>
        /// The signature layouts are 5 to 8. All layout values are explicit, and none is 0.
        /// </summary>
        Signature1 = 5,
        Signature2 = 6,
        Signature3 = 7,
        Signature4 = 8,
        PageBreak = 9,
        InCompliancePackAndNotInCompliancePack = 10,
        ReferenceRx = 11
    }
}
