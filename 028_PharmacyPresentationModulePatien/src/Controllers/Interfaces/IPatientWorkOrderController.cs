/*
 * Reads a patient's work orders and the related data for a single work order, all through
 * callbacks.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IPatientWorkOrderController
    {
        /// <summary>
        /// Uses the same request type as GetPatientWorkOrders but returns only the ids.
        /// </summary>
        void GetPatientWorkOrderUniqueIdsAsync(GetPatientWorkOrdersRequestDataContract request, Action<List<Guid>> callback);
        void GetPatientWorkOrders(GetPatientWorkOrdersRequestDataContract request, Action<List<WorkOrderDataContract>> callback);
        void ReadAllForWorkOrder(ReadAllForWorkOrderRequestDataContract request, Action<ReadAllForWorkOrderResultDataContract> callback);
    }
}
