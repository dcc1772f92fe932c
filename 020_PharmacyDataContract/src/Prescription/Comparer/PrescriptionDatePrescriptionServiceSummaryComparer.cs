using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Orders prescription service summaries by the written date of the prescription, oldest first;
    /// prescriptions written on the same day are equal.
    /// </summary>
    public class PrescriptionDatePrescriptionServiceSummaryComparer : PrescriptionServiceSummaryBaseComparer
    {
        #region Constructors

        public PrescriptionDatePrescriptionServiceSummaryComparer(bool descending, SortingOptions sortingOption, bool secondLevelGroupFirst)
            : base(descending, sortingOption, secondLevelGroupFirst)
        {
        }

        #endregion

        #region Methods

        protected override int CompareKey(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            return -CompareWrittenDates(x.WrittenDate, y.WrittenDate);
        }

        #endregion
    }
}
