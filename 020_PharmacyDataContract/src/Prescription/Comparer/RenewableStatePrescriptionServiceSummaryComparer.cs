using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Orders prescription service summaries by renewable state, in the order of the state values
    /// (due, not due, deferred, stopped, done...).
    /// </summary>
    public class RenewableStatePrescriptionServiceSummaryComparer : PrescriptionServiceSummaryBaseComparer
    {
        #region Constructors

        public RenewableStatePrescriptionServiceSummaryComparer(bool descending, SortingOptions sortingOption, bool secondLevelGroupFirst)
            : base(descending, sortingOption, secondLevelGroupFirst)
        {
        }

        #endregion

        #region Methods

        protected override int CompareKey(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            return ((int)x.RenewableState).CompareTo((int)y.RenewableState);
        }

        #endregion
    }
}
