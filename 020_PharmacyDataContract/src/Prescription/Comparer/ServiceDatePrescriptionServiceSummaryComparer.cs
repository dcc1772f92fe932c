using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Orders prescription service summaries by service date, oldest first; services on the same day
    /// are equal and a service without a date (deferred) comes first.
    /// </summary>
    public class ServiceDatePrescriptionServiceSummaryComparer : PrescriptionServiceSummaryBaseComparer
    {
        #region Constructors

        public ServiceDatePrescriptionServiceSummaryComparer(bool descending, SortingOptions sortingOption, bool secondLevelGroupFirst)
            : base(descending, sortingOption, secondLevelGroupFirst)
        {
        }

        #endregion

        #region Methods

        protected override int CompareKey(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            return -CompareServiceDates(x.ServiceDate, y.ServiceDate, false);
        }

        #endregion
    }
}
