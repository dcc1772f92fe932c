using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Controller for task items; most reads deliver their result through a callback, and
    /// SearchPharmacyLinkTasks also has a synchronous overload returning the same collection type.
    /// </summary>
    public interface ITaskItemController
    {
        /// <summary>
        /// Gets the active task items count.
        /// </summary>
        /// <param name="addTrace">if set to <c>true</c> [add trace].</param>
        /// <param name="callback">The callback.</param>
        void GetActiveTaskItemsCount(bool addTrace, Action<int> callback);

        /// <summary>
        /// Gets the dashboard tile counts.
        /// </summary>
        /// <param name="callback">The callback.</param>
        void GetDashboardTileCount(Action<DashboardTileCountDataContract> callback);

        /// <summary>
        /// Reads the active task items.
        /// </summary>
        /// <param name="callback">The callback.</param>
        void ReadActiveTaskItems(Action<TaskItemCollectionDataContract> callback);

        /// <summary>
        /// Searches the pharmacy link tasks.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="callback">The callback.</param>
        void SearchPharmacyLinkTasks(SearchPharmacyLinkTasksRequestDataContract request, Action<TaskItemCollectionDataContract> callback);

        /// <summary>
        /// Searches the pharmacy link tasks
        /// </summary>
        TaskItemCollectionDataContract SearchPharmacyLinkTasks(SearchPharmacyLinkTasksRequestDataContract request);

        /// <summary>
        /// Changes the task items status.
        /// </summary>
        /// <param name="request">The request.</param>
        void ChangeTaskItemsStatus(List<ChangeTaskItemStatusDataContract> request);
    }
}
