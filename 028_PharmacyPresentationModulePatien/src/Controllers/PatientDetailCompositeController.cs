/*
 * Forwards patient detail requests for task items, incidents, appointments, follow-ups, documents
 * and pricing policies to three service clients: patient, prescription and appointment. Task item,
 * incident and appointment list calls run directly and return the service result. Six read-only
 * checks and lookups instead hand a parameter, a one-argument work function and a callback to a
 * fixed entry in a static list of QueueableController objects. Empty patient or care plan note ids
 * are answered without a service call, with null, false or an empty list depending on the method.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
	public class PatientDetailCompositeController : IPatientDetailCompositeController
	{
		/// <summary>
		/// Each of the three fields is a factory, and every method calls Invoke on it at the moment
		/// of the call, so this controller keeps no client instance of its own.
		/// </summary>
		private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClient;
		private readonly Func<IPatientServiceSimpleClient> _patientClient;
		private readonly Func<IAppointmentServiceSimpleClient> _appointmentServiceClient;

		public PatientDetailCompositeController(Func<IPrescriptionServiceSimpleClient> prescriptionClient, Func<IPatientServiceSimpleClient> patientClient, Func<IAppointmentServiceSimpleClient> appointmentServiceClient)
        {
			_prescriptionClient = prescriptionClient;
			_patientClient = patientClient;
			_appointmentServiceClient = appointmentServiceClient;
        }

		public Guid CreateOrUpdateTaskItem(TaskItemDataContract data)
	    {
			// Parameter validation left to server.
			return _patientClient.Invoke().CreateOrUpdatePatientTaskItem(data);
	    }

		/// <summary>
		/// Only the task item's UniqueId is sent to the service; a null taskItem throws a
		/// NullReferenceException here before any service call.
		/// </summary>
		public void DeletePatientTaskItem(TaskItemDataContract taskItem)
		{
			_patientClient.Invoke().DeletePatientTaskItem(taskItem.UniqueId);
		}

		public TaskItemDataContract ReadPatientTaskItem(Guid taskItemUniqueId)
		{
			return _patientClient.Invoke().ReadTaskItem(taskItemUniqueId);
		}

		public Guid CreateOrUpdateTaskItemException(TaskItemExceptionDataContract data)
		{
			// Parameter validation left to server.
			return _patientClient.Invoke().CreateOrUpdateTaskItemException(data);
		}

		/// <summary>
		/// The list is static, so all instances share these entries. Each queued method uses a
		/// hard-coded index into this list, so the order of the names matters: 0 is the
		/// prescription count, 1 pricing policies, 2 appointments, 3 follow-ups, 4 has-documents
		/// and 5 read-documents. Inserting or reordering a name would route calls through another
		/// method's entry.
		/// </summary>
		private static readonly System.Collections.Generic.List<QueueableController> QueueableControllers = QueueableController.InitList("PatientDetailCompositeController.GetPrescriptionCountIncludingDeleted",
																										  "PatientDetailCompositeController.SearchPricingPolicies",
																										  "PatientDetailCompositeController.HasPatientAppointment",
																										  "PatientDetailCompositeController.PatientHasFollowUps",
																										  "PatientDetailCompositeController.PatientHasDocuments",
																										  "PatientDetailCompositeController.ReadAllDocumentsForPatient");

		public void GetPrescriptionCountIncludingDeleted(Guid patientUniqueId, Action<int> callback)
		{
			// The lambda ignores its argument g and uses the captured patientUniqueId, which holds
			// the same value passed to Enqueue. Unlike the other queued patient checks, an empty
			// Guid is still sent to the service.
			QueueableControllers[0].Enqueue(patientUniqueId, g => _prescriptionClient.Invoke().GetPrescriptionCountIncludingDeleted(patientUniqueId), callback);
		}

		public void SearchPricingPolicies(PricingPolicySearchCriteriaDataContract dataContract, Action<AggregateSearchResultDataContract<PricingPolicyDataContract>> callback)
		{
			// The method group SearchPricingPolicies names the private one-argument overload below
			// as the work function; the public overload also takes a callback.
			QueueableControllers[1].Enqueue(dataContract, SearchPricingPolicies, callback);
		}

		private AggregateSearchResultDataContract<PricingPolicyDataContract> SearchPricingPolicies(PricingPolicySearchCriteriaDataContract dataContract)
		{
			return _prescriptionClient.Invoke().SearchPricingPolicies(dataContract);
		}

		public Guid CreateOrUpdatePatientIncident(PatientIncidentDataContract patientIncident)
		{
			return _patientClient.Invoke().CreateOrUpdatePatientIncident(patientIncident);
		}

		public void DeletePatientIncident(PatientIncidentDataContract patientIncident)
		{
			_patientClient.Invoke().DeletePatientIncident(patientIncident);
		}

		public AppointmentSummaryDataContract[] GetCarePlanNoteAppointments(Guid carePlanNoteUniqueId)
		{
			// An empty id returns null without calling the service; otherwise the service's
			// sequence is copied into an array, so callers must handle both null and an empty
			// array.
			return carePlanNoteUniqueId == Guid.Empty ? null : _patientClient.Invoke().GetCarePlanNoteAppointments(carePlanNoteUniqueId).ToArray();
		}

		public AppointmentSummaryDataContract[] GetPatientAppointments(Guid patientUniqueId)
		{
			return patientUniqueId == Guid.Empty ? null : _patientClient.Invoke().GetPatientAppointments(patientUniqueId).ToArray();
		}

		public void HasPatientAppointment(Guid patientUniqueId, Action<bool> callback)
		{
			QueueableControllers[2].Enqueue(patientUniqueId, HasPatientAppointment, callback);
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so Guid.Empty yields false with no server call.
		/// PatientHasFollowUps and PatientHasDocuments below follow the same pattern.
		/// </summary>
		private bool HasPatientAppointment(Guid patientUniqueId)
		{
			return patientUniqueId != Guid.Empty && _patientClient.Invoke().HasPatientAppointment(patientUniqueId);
		}

		public void DeleteAppointment(AppointmentSummaryDataContract appointment)
		{
			// Only the appointment's UniqueId is sent. This is the only method that uses the
			// appointment service client.
			_appointmentServiceClient.Invoke().DeleteAppointment(appointment.UniqueId);
		}

		public TaskItemCollectionDataContract GetCarePlanNoteFollowUps(Guid carePlanNoteUniqueId)
		{
			// Returns null for an empty id without a service call.
			return carePlanNoteUniqueId == Guid.Empty ? null : _patientClient.Invoke().GetCarePlanNoteFollowUps(carePlanNoteUniqueId);
		}

		public void PatientHasFollowUps(Guid patientUniqueId, Action<bool> callback)
		{
			QueueableControllers[3].Enqueue(patientUniqueId, PatientHasFollowUps, callback);
		}

		private bool PatientHasFollowUps(Guid patientUniqueId)
		{
			return patientUniqueId != Guid.Empty && _patientClient.Invoke().PatientHasFollowUps(patientUniqueId);
		}

		public void PatientHasDocuments(Guid patientUniqueId, Action<bool> callback)
		{
			QueueableControllers[4].Enqueue(patientUniqueId, PatientHasDocuments, callback);
		}

		private bool PatientHasDocuments(Guid patientUniqueId)
		{
			return patientUniqueId != Guid.Empty && _patientClient.Invoke().PatientHasDocuments(patientUniqueId);
		}

		public void ReadAllDocumentsForPatient(Guid patientUniqueId, Action<System.Collections.Generic.List<PatientDocumentDataContract>> callback)
		{
			QueueableControllers[5].Enqueue(patientUniqueId, ReadAllDocumentsForPatient, callback);
		}

		private System.Collections.Generic.List<PatientDocumentDataContract> ReadAllDocumentsForPatient(Guid patientUniqueId)
		{
			// An empty id yields a new empty list rather than null, unlike the null returned by
			// the array lookups above.
			return patientUniqueId == Guid.Empty ? new System.Collections.Generic.List<PatientDocumentDataContract>() : _patientClient.Invoke().ReadAllDocumentsForPatient(patientUniqueId);
		}
	}
}
