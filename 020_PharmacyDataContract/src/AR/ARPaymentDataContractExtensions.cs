/*
 * Helpers that tell whether one payment, or a whole list of payments, ended in the Error status.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.DataContract.AR
{
    public static class ARPaymentDataContractExtensions
    {
        /// <summary>
        /// A null or empty list returns false rather than the true that All gives for an empty
        /// sequence.
        /// </summary>
        public static bool IsAllPaymentInError(this List<ARPaymentDataContract> aRPayments)
        {
            if (aRPayments is not null && aRPayments.Any())
            {
                return aRPayments.All(i => i.IsPaymentInError());
            }

            return false;
        }

        public static bool IsPaymentInError(this ARPaymentDataContract aRPayment)
        {
            return aRPayment is not null && aRPayment.Status == Enum.ARPaymentStatus.Error;
        }
    }
}
