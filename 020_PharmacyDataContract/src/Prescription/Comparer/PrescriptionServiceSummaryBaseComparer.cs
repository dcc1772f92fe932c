using System.Collections.Generic;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    /// <summary>
    /// Base of the comparers that order prescription service summaries by one sorting option; a
    /// negative result puts x first.
    /// </summary>
    public abstract class PrescriptionServiceSummaryBaseComparer : PrescriptionComparer, IComparer<PrescriptionServiceSummaryDataContract>
    {
        #region Constructors

        protected PrescriptionServiceSummaryBaseComparer(bool descending, SortingOptions sortingOption, bool secondLevelGroupFirst)
        {
            Descending = descending;
            SortingOption = sortingOption;
            SecondLevelGroupFirst = secondLevelGroupFirst;
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the option sorts in descending order.
        /// </summary>
        public bool Descending { get; private set; }

        /// <summary>
        /// The option the comparer was made for.
        /// </summary>
        public SortingOptions SortingOption { get; private set; }

        /// <summary>
        /// True when the second-level group is ordered before the sorting key.
        /// </summary>
        public bool SecondLevelGroupFirst { get; private set; }

        #endregion

        #region IComparer Members

        public abstract int Compare(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y);

        #endregion
    }
}
