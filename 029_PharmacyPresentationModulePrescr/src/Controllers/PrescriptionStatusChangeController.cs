/*
 * Builds the reason lists shown when a prescription's status changes, and passes through a request
 * for a patient's pending transactions. Public read methods enqueue on one of three static
 * queueable controllers, passing a private overload that does the work, and multi-argument
 * requests are packed into object[] and unpacked by matching private overloads. Each list is
 * fetched from the CDM data handler per standard list, merged with Union and sorted by
 * Text.Current. ReadDiscontinuationReason is the one read that runs at once on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionStatusChangeController : IPrescriptionStatusChangeController
    {
        protected readonly Func<ICdmDataHandler> CdmClient;
        protected readonly Func<ITransactionServiceSimpleClient> TransactionClient;

        public PrescriptionStatusChangeController(Func<ICdmDataHandler> cdmClient, Func<ITransactionServiceSimpleClient> transactionClient)
        {
            CdmClient = cdmClient;
            TransactionClient = transactionClient;
        }

        /// <summary>
        /// Index order matches the names: 0 is discontinuation reasons, 1 is change-Rx-status
        /// reasons and 2 is reasons from an included list.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PrescriptionStatusChangeController.ReadAllDiscontinuationReason",
                "PrescriptionStatusChangeController.ReadAllChangeRxStatusReason",
                "PrescriptionStatusChangeController.ReadDiscontinuationReasonFromList");

        public IEnumerable<ScheduledTransactionDataContract> GetPatientPendingTransactions(ScheduledTransactionSearchParamDataContract scheduledTransactionSearchParam)
        {
            return TransactionClient().GetPatientPendingTransactions(scheduledTransactionSearchParam);
        }

        public void ReadAllDiscontinuationReason(Action<IEnumerable<ListItemDataContract>> callback, EnumCanadaProvince province)
        {
            // A bare province selects the EnumCanadaProvince private overload, which reads with no
            // exclusions.
            QueueableControllers[0].Enqueue(province, ReadAllDiscontinuationReason, callback);
        }

        public void ReadAllDiscontinuationReason(Action<IEnumerable<ListItemDataContract>> callback, EnumCanadaProvince province, StandardList[] excludedStandardLists)
        {
            // Province and exclusions travel together as an object[], and the object[] overload
            // unpacks them in this order, so element 0 must be the province.
            QueueableControllers[0].Enqueue(new object[] { province, excludedStandardLists }, ReadAllDiscontinuationReason, callback);
        }

        public void ReadAllChangeRxStatusReason(Action<IEnumerable<ListItemDataContract>> callback, EnumCanadaProvince province)
        {
            QueueableControllers[1].Enqueue(province, ReadAllChangeRxStatusReason, callback);
        }

        public void ReadDiscontinuationReasonFromList(Action<IEnumerable<ListItemDataContract>> callback, StandardList[] includeStandardLists)
        {
            // The array is wrapped in object[] so that the object[] private overload is chosen,
            // and that overload unwraps element 0 back to StandardList[].
            QueueableControllers[2].Enqueue(new object[] { includeStandardLists }, ReadDiscontinuationReasonFromList, callback);
        }

        public void ReadDiscontinuationReason(Action<ListItemDataContract> callback, Guid discontinuationReasonUniqueId)
        {
            // This read runs synchronously, and with no callback the CDM read is skipped entirely.
            if (callback != null)
            {
                callback(ReadListItem(discontinuationReasonUniqueId));
            }
        }

        private ListItemDataContract ReadListItem(Guid listItemUniqueId)
        {
            return CdmClient().ReadDiscontinuationReason(listItemUniqueId);
        }

        private IEnumerable<ListItemDataContract> ReadListItems(StandardList standardList)
        {
            var listItems = CdmClient().ReadDiscontinuationReasonListItems(standardList);
            // A null service result becomes an empty array, so callers can chain ToArray and Union
            // without a null check.
            return listItems ?? new ListItemDataContract[0];
        }

        private IEnumerable<ListItemDataContract> ReadListItems(IEnumerable<StandardList> standardLists)
        {
            var listItems = CdmClient().ReadDiscontinuationReasonListItems(standardLists.ToArray());
            return listItems ?? new ListItemDataContract[0];
        }

        private IEnumerable<ListItemDataContract> ReadAllDiscontinuationReason(EnumCanadaProvince province)
        {
            return ReadAllDiscontinuationReason(province, null);
        }

        private IEnumerable<ListItemDataContract> ReadAllDiscontinuationReason(object[] parameters)
        {
            // parameters[1] is read with as, so anything that is not a StandardList[] becomes null
            // and means no exclusions.
            return ReadAllDiscontinuationReason((EnumCanadaProvince)parameters[0], parameters[1] as StandardList[]);
        }

        /// <summary>
        /// For Ontario the result is NTPPDiscontinuationReasons united with whichever of the NR
        /// meds and Rx expiration lists were not excluded. For other provinces it is the NR meds
        /// list (or an empty start if excluded), then Rx expiration if read, then
        /// StandardDiscontinuationReasons. For example, a non-Ontario province excluding only
        /// PharmacyNRMedsDiscontinuationReasons returns the Rx expiration reasons plus the standard
        /// reasons. Either way the result is sorted by Text.Current, and Union drops items that are
        /// equal under ListItemDataContract equality.
        /// </summary>
        private IEnumerable<ListItemDataContract> ReadAllDiscontinuationReason(EnumCanadaProvince province, StandardList[] excludedStandardLists)
        {
            IEnumerable<ListItemDataContract> nrMedsDiscontinuationReasons = null;
            IEnumerable<ListItemDataContract> rxExpirationDiscontinuationReasons = null;	

            // A null exclusion array reads both optional lists. A non-null one reads only the
            // lists it does not contain and leaves the excluded ones null.
            if (excludedStandardLists != null)
            {
                if (!excludedStandardLists.Contains(StandardList.PharmacyNRMedsDiscontinuationReasons))
                {
                    nrMedsDiscontinuationReasons = ReadListItems(StandardList.PharmacyNRMedsDiscontinuationReasons).ToArray();
                }
                if (!excludedStandardLists.Contains(StandardList.RxExpirationDiscontinueReasons))
                {
                    rxExpirationDiscontinuationReasons =
                        ReadListItems(StandardList.RxExpirationDiscontinueReasons).ToArray();
                }
            }
            else
            {
                nrMedsDiscontinuationReasons = ReadListItems(StandardList.PharmacyNRMedsDiscontinuationReasons).ToArray();
                rxExpirationDiscontinuationReasons =
                    ReadListItems(StandardList.RxExpirationDiscontinueReasons).ToArray();
            }

            IEnumerable<ListItemDataContract> reasons;

            if (province == EnumCanadaProvince.Ontario)
            {
                reasons = ReadListItems(StandardList.NTPPDiscontinuationReasons).ToArray();
                if (nrMedsDiscontinuationReasons != null)
                    reasons = reasons.Union(nrMedsDiscontinuationReasons);
                if (rxExpirationDiscontinuationReasons != null)
                    reasons = reasons.Union(rxExpirationDiscontinuationReasons);
                return reasons.OrderBy(i => i.Text.Current);
            }

            IEnumerable<ListItemDataContract> standardDiscontinueDiscontinuationReasons;

            // When NR meds was excluded, start from an empty list so that only the lists not
            // excluded are returned.
            if (nrMedsDiscontinuationReasons != null)
            {
                standardDiscontinueDiscontinuationReasons = nrMedsDiscontinuationReasons;
            }
            else
            {
                standardDiscontinueDiscontinuationReasons = new ListItemDataContract[0];
            }

            // This holds the StandardDiscontinuationReasons list, which no exclusion can drop.
            var ntppDiscontinuationReasons = ReadListItems(StandardList.StandardDiscontinuationReasons).ToArray();

            if (rxExpirationDiscontinuationReasons != null)
                standardDiscontinueDiscontinuationReasons = standardDiscontinueDiscontinuationReasons.Union(rxExpirationDiscontinuationReasons);
            return
                standardDiscontinueDiscontinuationReasons.Union(ntppDiscontinuationReasons)
                    .OrderBy(i => i.Text.Current);
        }

        private IEnumerable<ListItemDataContract> ReadDiscontinuationReasonFromList(object[] parameters)
        {
            return ReadDiscontinuationReasonFromList(parameters[0] as StandardList[]);
        }

        private IEnumerable<ListItemDataContract> ReadDiscontinuationReasonFromList(IEnumerable<StandardList> includedStandardLists)
        {
            // Only the listed standard lists are read, in one CDM call, and the result is sorted
            // by Text.Current.
            return ReadListItems(includedStandardLists).OrderBy(i => i.Text.Current);
        }

        private IEnumerable<ListItemDataContract> ReadAllChangeRxStatusReason(EnumCanadaProvince province)
        {
            var discontinuationReasons = ReadAllDiscontinuationReason(province);
            var changeRxStatusReasons = ReadListItems(StandardList.ChangeRxStatusReasons).OrderBy(i => i.Text.Current);
            // Union keeps the sorted discontinuation reasons first and appends the change-status
            // reasons not already present, each group in its own sorted order, so the combined
            // result is not sorted again as a whole.
            return discontinuationReasons.Union(changeRxStatusReasons);
        }
    }
}
