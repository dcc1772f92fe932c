using System.Collections.Generic;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;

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

        /// <summary>
        /// A null summary goes first. With SecondLevelGroupFirst the second-level groups are compared
        /// first; then the sorting key (reversed when Descending); ties keep the usual service order.
        /// </summary>
        public int Compare(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y)
        {
            if (x == null)
            {
                return y == null ? 0 : -1;
            }

            if (y == null)
            {
                return 1;
            }

            int compareValue;
            if (SecondLevelGroupFirst)
            {
                compareValue = PrescriptionHelper.GetSecondLevelGroup(x.Attribute, x.ServiceDate)
                    .CompareTo(PrescriptionHelper.GetSecondLevelGroup(y.Attribute, y.ServiceDate));
                if (compareValue != 0)
                {
                    return compareValue;
                }
            }

            compareValue = CompareKey(x, y);
            if (compareValue != 0)
            {
                return Descending ? -compareValue : compareValue;
            }

            return ComparePrescriptionServiceSummary(x.TxNumber, y.TxNumber,
                x.PrescriptionUniqueId, y.PrescriptionUniqueId,
                x.ServiceDate, y.ServiceDate, x.WrittenDate, y.WrittenDate,
                x is DisPrescriptionServiceSummaryDataContract, y is DisPrescriptionServiceSummaryDataContract, false);
        }

        /// <summary>
        /// Compares the sorting key of two summaries in ascending order.
        /// </summary>
        protected abstract int CompareKey(PrescriptionServiceSummaryDataContract x, PrescriptionServiceSummaryDataContract y);

        #endregion
    }
}
