/*
 * Paging and filter settings for transaction queries. The defaults exclude reversals and request
 * the first page of 20. The minimum processing date can only be read through the activation rule.
 */
using System;

namespace Infrastructure.DataContract.Commerce.Paging
{
    public class TransactionPageFilterParameter
    {
        public TransactionPageFilterParameter()
        {
            this.ExcludeReversal = true;
            this.Offset = 0;
            this.PageSize = 20;
        }

        public DateTime? ActivationDate { get; set; }

        /// <summary>
        /// Gets the process min date using activation rule.
        /// </summary>
        /// <returns></returns>
        public DateTime? GetProcessingMinDateUsingActivationRule()
        {
            // The later of the two dates wins. A null ProcessingMinDate compares as
            // DateTime.MinValue, so any set ActivationDate beats it. If ActivationDate is null,
            // ProcessingMinDate is returned unchanged, possibly null.
            if (this.ActivationDate.HasValue && this.ActivationDate > (this.ProcessingMinDate ?? DateTime.MinValue))
                return this.ActivationDate;

            return this.ProcessingMinDate;
        }

        /// <summary>
        /// The protected getter stops outside callers reading this directly, so they must go
        /// through GetProcessingMinDateUsingActivationRule.
        /// </summary>
        public DateTime? ProcessingMinDate { protected get; set; }

        public DateTime? ProcessingMaxDate { get; set; }

        public bool ExcludeReversal { get; set; }

        public bool SortByTransactionTimestamp { get; set; }

        public int Offset { get; set; }

        public int PageSize { get; set; }
    }
}
