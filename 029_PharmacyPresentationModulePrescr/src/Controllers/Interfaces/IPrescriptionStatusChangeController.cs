using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// Reads stop and status-change reasons and pending transactions for a patient; the reason
    /// reads deliver their results through callbacks.
    /// </summary>
    public interface IPrescriptionStatusChangeController
    {
        /// <summary>
        /// Reads reasons for the province without an exclusion list; the overload below also
        /// filters out the given standard lists.
        /// </summary>
        void ReadAllDiscontinuationReason(Action<IEnumerable<ListItemDataContract>> callback, EnumCanadaProvince province);

        /// <summary>
        /// Read all the Discontinuation codes for given province, using the given exclusion list
        /// </summary>
        /// <param name="callback">Method to execute when data is retrieved</param>
        /// <param name="province">Province in which to retrieve Discontinuation reasons</param>
        /// <param name="excludeStandardLists">List of standard list to exclude from search</param>
        void ReadAllDiscontinuationReason(Action<IEnumerable<ListItemDataContract>> callback, EnumCanadaProvince province, StandardList[] excludeStandardLists);

        /// <summary>
        /// Reasons for changing Rx status, kept apart from discontinuation reasons and read for the
        /// province.
        /// </summary>
        void ReadAllChangeRxStatusReason(Action<IEnumerable<ListItemDataContract>> callback, EnumCanadaProvince province);

        /// <summary>
        /// Read Discontinuation reasons from list, using the given inclusion list
        /// </summary>
        /// <param name="callback">Method to execute when data is retrieved</param>
        /// <param name="includeStandardLists">List of standard list to include in search</param>
        void ReadDiscontinuationReasonFromList(Action<IEnumerable<ListItemDataContract>> callback, StandardList[] includeStandardLists);

        /// <summary>
        /// Reads a single reason by unique id; the callback receives one item rather than a list.
        /// </summary>
        void ReadDiscontinuationReason(Action<ListItemDataContract> callback, Guid discontinuationReasonUniqueId);

        /// <summary>
        /// Synchronous read, unlike the callback-based reason reads above.
        /// </summary>
        IEnumerable<ScheduledTransactionDataContract> GetPatientPendingTransactions(ScheduledTransactionSearchParamDataContract scheduledTransactionSearchParam);
    }
}
