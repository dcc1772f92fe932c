/*
 * Fetches a patient's work order ids, work orders and related work order data through a patient
 * service client. Each of the three requests is handed to its own entry in a static
 * QueueableController list, together with a callback whose parameter type matches the request's
 * result type.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
	public class PatientWorkOrderController : IPatientWorkOrderController
	{
		/// <summary>
		/// A factory invoked in each worker, so no client is held between calls.
		/// </summary>
		private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;

		public PatientWorkOrderController(Func<IPatientServiceSimpleClient> patientClientFactory)
		{
			_patientClientFactory = patientClientFactory;
		}

		/// <summary>
		/// Index 0 is the id list, 1 the work orders and 2 ReadAllForWorkOrder. The hard-coded
		/// indices below rely on this order.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PatientWorkOrderController.GetPatientWorkOrderUniqueIdsAsync",
																													  "PatientWorkOrderController.GetPatientWorkOrders",
																													  "PatientWorkOrderController.ReadAllForWorkOrder");

		public void GetPatientWorkOrderUniqueIdsAsync(GetPatientWorkOrdersRequestDataContract request, Action<List<Guid>> callback)
		{
			// The method group names the private overload, which sends the same request unchanged
			// to the service's GetPatientWorkOrderUniqueIds.
			QueueableControllers[0].Enqueue(request, GetPatientWorkOrderUniqueIdsAsync, callback);
		}

		private List<Guid> GetPatientWorkOrderUniqueIdsAsync(GetPatientWorkOrdersRequestDataContract request)
		{
			return _patientClientFactory.Invoke().GetPatientWorkOrderUniqueIds(request);
		}

		public void GetPatientWorkOrders(GetPatientWorkOrdersRequestDataContract request, Action<List<WorkOrderDataContract>> callback)
		{
			// Uses the same request contract type as the id lookup but returns full
			// WorkOrderDataContract objects instead of Guids.
			QueueableControllers[1].Enqueue(request, GetPatientWorkOrders, callback);
		}

		private List<WorkOrderDataContract> GetPatientWorkOrders(GetPatientWorkOrdersRequestDataContract request)
		{
			return _patientClientFactory.Invoke().GetPatientWorkOrders(request);
		}

		public void ReadAllForWorkOrder(ReadAllForWorkOrderRequestDataContract request, Action<ReadAllForWorkOrderResultDataContract> callback)
		{
			// Queued on entry 2 with the private overload below, which forwards the request
			// unchanged.
			QueueableControllers[2].Enqueue(request, ReadAllForWorkOrder, callback);
		}

		private ReadAllForWorkOrderResultDataContract ReadAllForWorkOrder(ReadAllForWorkOrderRequestDataContract request)
		{
			return _patientClientFactory.Invoke().ReadAllForWorkOrder(request);
		}
	}
}
