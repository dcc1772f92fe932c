using System.Collections.Generic;

namespace Pharmacy.DataContract.Printing.Enum
{	
	/// <summary>
	/// Specifying the MAR chart page layouts
	/// </summary>
	public static class PrintingMarChartPageLayoutExtensions
	{
        /// <summary>
		/// The mapping of PrintingMarChartPageLayout and the correspondent order
		/// </summary>
		public static Dictionary<PrintingMarChartPageLayout, int> PrintingMarChartPageLayoutOrder = new Dictionary<PrintingMarChartPageLayout, int>
        {
            { PrintingMarChartPageLayout.InCompliancePack, 1 },
            { PrintingMarChartPageLayout.NotInCompliancePack, 2 },
            { PrintingMarChartPageLayout.InCompliancePackAndNotInCompliancePack, 3 },
            { PrintingMarChartPageLayout.OverTheCounter, 4 },
            { PrintingMarChartPageLayout.Prn, 5 },
            { PrintingMarChartPageLayout.ReferenceRx, 6 },
            { PrintingMarChartPageLayout.Signature1, 7 },
            { PrintingMarChartPageLayout.Signature2, 8 },
            { PrintingMarChartPageLayout.Signature3, 9 },
            { PrintingMarChartPageLayout.Signature4, 10 },
            { PrintingMarChartPageLayout.PageBreak, 11 },
        };	
	}
}
