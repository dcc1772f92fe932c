using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Orders prescription service summaries by Rx number, lowest first; a missing Rx number counts as 0.
    /// </summary>
    public class RxNumberPrescriptionServiceSummaryComparer : PrescriptionServiceSummaryBaseComparer
    {
        #region Constructors

        public RxNumberPrescriptionServiceSummaryComparer(bool descending, SortingOptions sortingOption, bool secondLevelGroupFirst)
            : base(descending, sortingOption, secondLevelGroupFirst)
        {
        }

        #endregion

        #region Methods

        protected override int CompareKey(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            return ((long)x.RxNumber).CompareTo((long)y.RxNumber);
        }

        #endregion
    }
}
