/*
 * Links patients to virtual pharmacy registrations and gathers what the prescription data entry
 * screens need to create work orders and edit refill task items. Linking and rejecting call the
 * patient service directly and return its answer. Creating a work order and the three information
 * reads are enqueued with a callback, each on its own static queue shared by all instances. Only
 * the prescription-information and task-item-editor reads have cancel methods, and each calls
 * Cancel on its own queue index.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Controller.Interfaces;

namespace Pharmacy.Presentation.Controller
{
	public class PharmacyLinkController : IPharmacyLinkController
	{
		private readonly Func<IPatientServiceSimpleClient> _patientService;
		private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionServiceSimpleClient;
		/// <summary>
		/// Indexes 0 to 3 serve work order creation, prescription information, work order
		/// information and task item editor information, in the order their names are listed here.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers =
			QueueableController.InitList(
				"PharmacyLinkController.CreateWorkOrderWithRxDataEntryTaskItems",
				"PharmacyLinkController.GetPrescriptionInformation",
				"PharmacyLinkController.GetCreateWorkOrderInformation",
				"PharmacyLinkController.GetRxDataEntryTaskItemEditorInformation");

		public PharmacyLinkController(Func<IPatientServiceSimpleClient> patientService,
			Func<IPrescriptionServiceSimpleClient> prescriptionServiceSimpleClient)
		{
			_patientService = patientService;
			_prescriptionServiceSimpleClient = prescriptionServiceSimpleClient;
		}

		/// <summary>
		/// Link Patient to Virtual Pharmacy Registration 
		/// </summary>
		/// <param name="patient">LinkPatientToVirtualRegistrationDataContract</param>
		/// <returns>PatientPharmacyLinkDataContract</returns>
		public PatientPharmacyLinkDataContract LinkPatientToVirtualRegistration(LinkPatientToVirtualRegistrationDataContract patient)
		{
			// Returns the link contract that the patient service produces for the request.
			return _patientService.Invoke().LinkPatientToVirtualRegistration(patient);
		}

		/// <summary>
		/// Reject Virtual Pharmacy Registration 
		/// </summary>
		/// <param name="request">RejectVirtualPharmacyRegistrationRequestDataContract</param>
		public void RejectVirtualPharmacyRegistration(RejectVirtualPharmacyRegistrationRequestDataContract request)
		{
			_patientService.Invoke().RejectVirtualPharmacyRegistration(request);
		}

		/// <summary>
		/// CreateWorkOrderWithRxDataEntryTaskItems
		/// </summary>
		/// <param name="request">CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract</param>
		/// <param name="callback">Action&lt;WorkOrderDataContract&gt;</param>
		public void CreateWorkOrderWithRxDataEntryTaskItems(CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract request,
			Action<WorkOrderDataContract> callback)
		{
			// Work order creation goes to the patient service, not the prescription service,
			// although it runs on a queue like the prescription reads.
			QueueableControllers[0].Enqueue(request, CreateWorkOrderWithRxDataEntryTaskItems, callback);
		}

		private WorkOrderDataContract CreateWorkOrderWithRxDataEntryTaskItems(
			CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract request)
		{
			return _patientService.Invoke().CreateWorkOrderWithRxDataEntryTaskItems(request);
		}

		public void GetPrescriptionInformation(
			GetPrescriptionInformationForRxDataEntryRefillRequestDataContract getPrescriptionInformationForRxDataEntryRefillRequest,
			Action<GetPrescriptionInformationForRxDataEntryRefillResponseDataContract> callback)
		{
			// The Internal suffix keeps the worker apart from the public method of the same name;
			// the worker's return type matches the callback's parameter.
			QueueableControllers[1].Enqueue(getPrescriptionInformationForRxDataEntryRefillRequest,
				GetPrescriptionInformationInternal, callback);
		}

		private GetPrescriptionInformationForRxDataEntryRefillResponseDataContract GetPrescriptionInformationInternal(
			GetPrescriptionInformationForRxDataEntryRefillRequestDataContract
				getPrescriptionInformationForRxDataEntryRefillRequest)
		{
			return
				_prescriptionServiceSimpleClient.Invoke()
					.GetPrescriptionInformationForRxDataEntryRefill(getPrescriptionInformationForRxDataEntryRefillRequest);
		}

		public void CancelGetPrescriptionInformation()
		{
			// Cancels the prescription-information queue only; this call does not touch the work
			// order or editor queues.
			QueueableControllers[1].Cancel();
		}

		public void GetCreateWorkOrderInformation(GetCreateWorkOrderInformationRequestDataContract request,
			Action<CreateWorkOrderInformationDataContract> callback)
		{
			// This class has no cancel method for this queue.
			QueueableControllers[2].Enqueue(request, GetCreateWorkOrderInformationInternal, callback);
		}

		private CreateWorkOrderInformationDataContract GetCreateWorkOrderInformationInternal(
			GetCreateWorkOrderInformationRequestDataContract request)
		{
			return _prescriptionServiceSimpleClient.Invoke().GetCreateWorkOrderInformation(request);
		}
		public void GetRxDataEntryTaskItemEditorInformation(
			GetRxDataEntryTaskItemEditorInformationRequestDataContract getRxDataEntryTaskItemEditorInformationRequest,
			Action<RxDataEntryTaskItemEditorInformationDataContract> callback)
		{
			QueueableControllers[3].Enqueue(getRxDataEntryTaskItemEditorInformationRequest,
				GetRxDataEntryTaskItemEditorInformation, callback);
		}

		private RxDataEntryTaskItemEditorInformationDataContract GetRxDataEntryTaskItemEditorInformation(
			GetRxDataEntryTaskItemEditorInformationRequestDataContract getRxDataEntryTaskItemEditorInformationRequest)
		{
			// Passes the request through unchanged; the editor information comes back from the
			// prescription service.
			return _prescriptionServiceSimpleClient.Invoke().GetRxDataEntryTaskItemEditorInformation(getRxDataEntryTaskItemEditorInformationRequest);
		}

		public void CancelGetRxDataEntryTaskItemEditorInformation()
		{
			// Acts on the fourth queue, the one that GetRxDataEntryTaskItemEditorInformation
			// feeds.
			QueueableControllers[3].Cancel();
		}
	}
}
