using System.Collections.Generic;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Orders the services of one prescription's history in the usual service order (newest
    /// service first, then the higher TxNumber).
    /// </summary>
    public class PrescriptionServiceSummaryHistoryComparer : PrescriptionComparer, IComparer<PrescriptionServiceSummaryDataContract>
    {
        public int Compare(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            return ComparePrescriptionServiceSummary(x.TxNumber, y.TxNumber,
                x.PrescriptionUniqueId, y.PrescriptionUniqueId,
                x.ServiceDate, y.ServiceDate, x.WrittenDate, y.WrittenDate,
                x is DisPrescriptionServiceSummaryDataContract, y is DisPrescriptionServiceSummaryDataContract, false);
        }
    }
}
