using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Orders prescription service summaries by prescriber last name, then first name, ignoring case.
    /// </summary>
    public class PrescriberPrescriptionServiceSummaryComparer : PrescriptionServiceSummaryBaseComparer
    {
        #region Constructors

        public PrescriberPrescriptionServiceSummaryComparer(bool descending, SortingOptions sortingOption, bool secondLevelGroupFirst)
            : base(descending, sortingOption, secondLevelGroupFirst)
        {
        }

        #endregion

        #region Methods

        protected override int CompareKey(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            int compareValue = string.Compare(x.PrescriberLastName, y.PrescriberLastName, StringComparison.CurrentCultureIgnoreCase);
            if (compareValue != 0)
            {
                return compareValue;
            }

            return string.Compare(x.PrescriberFirstName, y.PrescriberFirstName, StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion
    }
}
