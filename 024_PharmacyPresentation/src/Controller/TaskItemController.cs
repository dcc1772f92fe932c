/*
 * Reads task item data from the patient and transaction services. Active item counts, active
 * items, dashboard tile counts and pharmacy link task searches are each queued on their own slot
 * of a static QueueableController list shared by all instances. Calls that need no criteria
 * enqueue a dummy 0 along with a private overload that ignores it. ChangeTaskItemsStatus calls the
 * service directly with no queue.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Infrastructure.Proxy;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Controller
{
    public class TaskItemController : ITaskItemController
    {
        private readonly Func<IPatientServiceSimpleClient> _patientClient;
        private readonly Func<ITransactionServiceSimpleClient> _transactionClient;

        public TaskItemController(Func<IPatientServiceSimpleClient> patientClient, Func<ITransactionServiceSimpleClient> transactionClient)
        {
            _patientClient = patientClient;
            _transactionClient = transactionClient;
        }

        #region Search Controller

        /// <summary>
        /// Names are in slot order 0 to 3; each public method's local constant must match the
        /// position of its entry.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
        "TaskItemController.GetActiveTaskItemsCount",
        "TaskItemController.ReadActiveTaskItems",
        "TaskItemController.GetDashboardTileCount",
        "TaskItemController.SearchTasks"
        );
        #endregion Search Controller

        #region Method calls

        public void GetActiveTaskItemsCount(bool addTrace, System.Action<int> callback)
        {
            const int activeTaskItemCount = 0;
            // The lambda discards the dummy 0 and captures addTrace, because the queued delegate
            // carries only the int criteria.
            QueueableControllers[activeTaskItemCount].Enqueue<int, int>(0, a => GetActiveTaskItemsCount(addTrace), callback);
        }

        private int GetActiveTaskItemsCount(bool addTrace)
        {
            // Only the Count of the service result is returned.
            return _patientClient().GetActiveTaskItemCount(addTrace).Count;
        }

        public void ReadActiveTaskItems(System.Action<TaskItemCollectionDataContract> callback)
        {
            const int activeTaskItemCount = 1;
            QueueableControllers[activeTaskItemCount].Enqueue<int, TaskItemCollectionDataContract>(0, ReadActiveTaskItems, callback);
        }

        /// <summary>
        /// The int parameter exists only to fit the Enqueue delegate and is never read.
        /// </summary>
        private TaskItemCollectionDataContract ReadActiveTaskItems(int empty)
        {
            return _patientClient().ReadActiveTaskItems();
        }

        public void GetDashboardTileCount(System.Action<DashboardTileCountDataContract> callback)
        {
            const int dashboardTileCount = 2;
            QueueableControllers[dashboardTileCount].Enqueue<int, DashboardTileCountDataContract>(0, GetDashboardTileCount, callback);
        }

        private DashboardTileCountDataContract GetDashboardTileCount(int empty)
        {
            return _transactionClient().GetDashboardTileCount();
        }

        public void SearchPharmacyLinkTasks(SearchPharmacyLinkTasksRequestDataContract request, System.Action<TaskItemCollectionDataContract> callback)
        {
            const int searchController = 3;
            QueueableControllers[searchController].Enqueue<SearchPharmacyLinkTasksRequestDataContract, TaskItemCollectionDataContract>(request, SearchPharmacyLinkTasks, callback);
        }

        /// <summary>
        /// Public, so callers can also run this search synchronously.
        /// </summary>
        public TaskItemCollectionDataContract SearchPharmacyLinkTasks(SearchPharmacyLinkTasksRequestDataContract request)
        {
            return _transactionClient().SearchPharmacyLinkTasks(request);
        }

        public void ChangeTaskItemsStatus(List<ChangeTaskItemStatusDataContract> request)
        {
            // Not queued through any slot, so the service call happens on the caller's thread.
            _transactionClient().ChangeTaskItemsStatus(request);
        }
        #endregion
    }
}
