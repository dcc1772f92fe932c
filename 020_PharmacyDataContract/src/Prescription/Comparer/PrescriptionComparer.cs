/*
 * Supplies the ordering rules for prescription services as static helpers that return a negative
 * value when x sorts first, a positive value when y sorts first and zero on a tie.
 * ComparePrescriptionServiceSummary chains them: services without a positive TxNumber come first,
 * then dates, then TxNumber, then the IsDis flag, stopping at the first nonzero result. Dates and
 * TxNumbers sort in descending order, so newer and higher values come first.
 */
using System;

namespace Pharmacy.DataContract.Prescription.Comparer
{
    public class PrescriptionComparer
    {
        /// <summary>
        /// Nulls sort first when deferredFirst is set and last otherwise; two values on the same
        /// calendar day tie whatever their time, and other days sort latest first.
        /// </summary>
        protected static int CompareServiceDates(DateTime? x, DateTime? y, bool deferredFirst)
        {
            if (x == null)
            {
                if (y == null)
                    return 0;

                return deferredFirst ? -1 : 1;
            }

            if (y == null)
            {
                return deferredFirst ? 1 : -1;
            }
            
            DateTime xValue = x.Value;
            DateTime yValue = y.Value;
            if (xValue.Year == yValue.Year && xValue.Month == yValue.Month && xValue.Day == yValue.Day)
            {
                return 0;
            }
            return -xValue.CompareTo(yValue);
        }

        /// <summary>
        /// Same-prescription variant: a null date counts as DateTime.MaxValue and so sorts first,
        /// and full timestamps are compared latest first, with no same-day tie.
        /// </summary>
        protected static int CompareServiceDates2(DateTime? x, DateTime? y)
        {
            DateTime xValue = x.GetValueOrDefault(DateTime.MaxValue);
            DateTime yValue = y.GetValueOrDefault(DateTime.MaxValue);
            return -xValue.CompareTo(yValue);
        }

        /// <summary>
        /// Same-day dates tie, and otherwise the latest sorts first; comparing x with y.Date gives
        /// the same sign as comparing with y because the days differ.
        /// </summary>
        protected static int CompareWrittenDates(DateTime x, DateTime y)
        {
            if (x.Year == y.Year && x.Month == y.Month && x.Day == y.Day)
            {
                return 0;
            }
            return -x.CompareTo(y.Date);
        }

        /// <summary>
        /// Null TxNumbers sort last; otherwise both are converted to long and compared in
        /// descending order.
        /// </summary>
        public static int CompareTxNumber(TxNumber x, TxNumber y)
        {
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                return 1;
            }
            
            if (y == null)
            {
                return -1;
            }
            
            return -((long)x.Value).CompareTo((long)y);
        }

        /// <summary>
        /// Services flagged IsDis sort before those that are not, and two IsDis services fall back
        /// to TxNumber order.
        /// </summary>
        protected static int CompareDisPrescription(bool xIsDis, bool yIsDis, TxNumber xTxNumber, TxNumber yTxNumber)
        {
            if (!xIsDis)
            {
                if (!yIsDis)
                    return 0;

                return 1;
            }
            
            if (!yIsDis)
            {
                return -1;
            }

            return CompareTxNumber(xTxNumber, yTxNumber);
        }

        protected static int ComparePrescriptionServiceSummary(TxNumber xTxNumber, TxNumber yTxNumber,
            Guid xPrescriptionUniqueId, Guid yPrescriptionUniqueId,
            DateTime? xServiceDate, DateTime? yServiceDate, DateTime xWrittenDate, DateTime yWrittenDate,
            bool xIsDis, bool yIsDis, bool deferredFirst)
        {
            // A prescription service without a defined TxNumber sorts before one that has a TxNumber
            if (xTxNumber == null || xTxNumber.Value <= 0)
            {
                if (yTxNumber != null && yTxNumber.Value > 0)
                {
                    return -1;
                }
            }
            if (yTxNumber == null || yTxNumber.Value <= 0)
            {
                if (xTxNumber != null && xTxNumber.Value > 0)
                {
                    return 1;
                }
            }

            // Prescription services coming from the same Prescription are compared by service date only
            int compareValue;
            if (xPrescriptionUniqueId == yPrescriptionUniqueId)
            {
                compareValue = CompareServiceDates2(xServiceDate, yServiceDate);
            }
            else
            {
                // For different prescriptions, service dates decide whenever either one exists or
                // deferredFirst is set; written dates are used only when both are missing and
                // deferredFirst is off.
                compareValue = (xServiceDate.HasValue || yServiceDate.HasValue || deferredFirst)
                    ? CompareServiceDates(xServiceDate, yServiceDate, deferredFirst)
                    : CompareWrittenDates(xWrittenDate, yWrittenDate);
            }
            if (compareValue != 0)
            {
                return compareValue;
            }

            // Example: with tied dates and TxNumbers 5 and 7, the result is -(5.CompareTo(7)) = 1,
            // so 7 sorts first.
            compareValue = CompareTxNumber(xTxNumber, yTxNumber);
            if (compareValue != 0)
            {
                return compareValue;
            }

            // TxNumbers already tie at this point, so this step only separates an IsDis service
            // from one that is not.
            compareValue = CompareDisPrescription(xIsDis, yIsDis, xTxNumber, yTxNumber);
            if (compareValue != 0)
            {
                return compareValue;
            }

            return 0;
        }
    }

}
