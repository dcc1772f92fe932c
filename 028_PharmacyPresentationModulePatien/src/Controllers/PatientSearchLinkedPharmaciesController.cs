/*
 * Wraps a linked-pharmacies service client for linked pharmacy searches, patient searches, patient
 * summary and detail reads, external provider lists and prescription file reads. Each public
 * method hands its request, a one-argument worker and a result callback to its own entry in a
 * static QueueableController list. Each worker sends its service call through Execute, which stops
 * every exception from propagating. Instead, Execute reports a FaultException<UssJalsavanError> to
 * an optional exception callback and returns a default result. The exception callback is captured
 * in a lambda when the request is enqueued and is used only when the worker runs.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.USS;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Controller;
using System.ServiceModel;
using Infrastructure.DataContract.Error;
using Pharmacy.DataContract.USS;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
	/// <summary>
	/// A controller wrapper around ILinkedPharmaciesServiceSimpleClient.
	/// </summary>
	public class PatientSearchLinkedPharmaciesController : IPatientSearchLinkedPharmaciesController
	{
		/// <summary>
		/// The factory is invoked inside every service lambda, so the controller holds no client
		/// between calls.
		/// </summary>
		private readonly Func<ILinkedPharmaciesServiceSimpleClient> _linkedPharmaciesServiceClient;
	
		public PatientSearchLinkedPharmaciesController(Func<ILinkedPharmaciesServiceSimpleClient> linkedPharmaciesServiceClient)
		{
			_linkedPharmaciesServiceClient = linkedPharmaciesServiceClient;
		}

		/// <summary>
		/// A one-argument server call shape. The in and out modifiers make it contravariant in the
		/// parameter and covariant in the result, as with Func&lt;T, TResult&gt;.
		/// </summary>
		public delegate TResult ServerCallDelegate<in TParam, out TResult>(TParam param);

		/// <summary>
		/// The indices used below depend on this order: 0 linked pharmacies, 1 patient search, 2
		/// summary, 3 detail, 4 external providers, 5 prescription files. Reordering the names
		/// would send a request through another method's entry.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PatientSearchLinkedPharmaciesController.SearchLinkedPharmacies",
																										  "PatientSearchLinkedPharmaciesController.SearchPatient",
																										  "PatientSearchLinkedPharmaciesController.GetPatientSummary",
																										  "PatientSearchLinkedPharmaciesController.GetPatientDetail",
																										  "PatientSearchLinkedPharmaciesController.GetExternalProviders",
																										  "PatientSearchLinkedPharmaciesController.GetPrescriptionFiles");

		public void SearchLinkedPharmacies(LinkedMembersSearchParamDataContract param, 
		                                   Action<LinkedMembersSearchResultsDataContract> callback, 
		                                   Action<FaultException<UssJalsavanError>> exceptionCallback = null)
		{
			// The lambda closes over exceptionCallback, which reduces the three-argument call to a
			// one-argument work function. With the default null, faults are dropped silently and
			// only the default result remains.
			QueueableControllers[0].Enqueue(param, 
											p => SearchLinkedPharmacies(p, exceptionCallback), 
											callback);
		}

		private LinkedMembersSearchResultsDataContract SearchLinkedPharmacies(LinkedMembersSearchParamDataContract param, 
		                                                                      Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			return Execute(param,
						   p => _linkedPharmaciesServiceClient.Invoke().SearchLinkedPharmacies(p),
						   exceptionCallback);
		}

		public void SearchPatient(PatientSearchParamDataContract param, 
		                          Action<PatientSearchResultsDataContract> callback, 
		                          Action<FaultException<UssJalsavanError>> exceptionCallback = null)
		{
			// Same pattern as above; the exception callback given here is kept until the worker
			// runs.
			QueueableControllers[1].Enqueue(param, 
											p => SearchPatient(p, exceptionCallback), 
											callback);
		}

		private PatientSearchResultsDataContract SearchPatient(PatientSearchParamDataContract param, 
		                                                        Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			return Execute(param,
						   p => _linkedPharmaciesServiceClient.Invoke().SearchPatient(p),
						   exceptionCallback);
		}

		public void GetPatientSummary(GetPatientParamDataContract param, 
		                              Action<GetPatientSummaryResultDataContract> callback, 
		                              Action<FaultException<UssJalsavanError>> exceptionCallback = null)
		{
			QueueableControllers[2].Enqueue(param,
											p => GetPatientSummary(p, exceptionCallback), 
											callback);
		} 

		private GetPatientSummaryResultDataContract GetPatientSummary(GetPatientParamDataContract param, 
		                                                              Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			return Execute(param,
						   p => _linkedPharmaciesServiceClient.Invoke().GetPatientSummary(p),
						   exceptionCallback);
		}

		public void GetPatientDetail(GetPatientDetailParamDataContract param, 
		                             Action<GetPatientDetailResultDataContract> callback, 
		                             Action<FaultException<UssJalsavanError>> exceptionCallback = null)
		{
			QueueableControllers[3].Enqueue(param,
											p => GetPatientDetail(p, exceptionCallback), 
											callback);
		}

		private GetPatientDetailResultDataContract GetPatientDetail(GetPatientDetailParamDataContract param, 
			Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			return Execute(param,
						   p => _linkedPharmaciesServiceClient.Invoke().GetPatientDetail(p),
						   exceptionCallback);
		}

		public void GetExternalProviders(Action<GetExternalProvidersResultDataContract> callback, 
		                                 Action<FaultException<UssJalsavanError>> exceptionCallback = null)
		{
			// No request parameter exists, so a new EmptyDataContract fills the parameter slot.
			// The worker's service lambda ignores p and calls GetExternalProviders with no
			// arguments.
			QueueableControllers[4].Enqueue(	new EmptyDataContract(),
												p => SearchExternalProviders(p, exceptionCallback), 
												callback);
		}

		private GetExternalProvidersResultDataContract SearchExternalProviders(EmptyDataContract param, 
		                                                                       Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			return Execute(param,
						   p => _linkedPharmaciesServiceClient.Invoke().GetExternalProviders(),
						   exceptionCallback);
		}

		public void GetPrescriptionFiles(GetPrescriptionFilesParamDataContract param, 
		                                 Action<GetPrescriptionFilesResultDataContract> callback, 
		                                 Action<FaultException<UssJalsavanError>> exceptionCallback = null)
		{
			QueueableControllers[5].Enqueue(param,
											p => GetPrescriptionFiles(p, exceptionCallback), 
											callback);
		}

		private GetPrescriptionFilesResultDataContract GetPrescriptionFiles(GetPrescriptionFilesParamDataContract param, 
		                                                                    Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			return Execute(param,
						   p => _linkedPharmaciesServiceClient.Invoke().GetPrescriptionFiles(p),
						   exceptionCallback);
		}

		/// <summary>
		/// Runs serverCall and never lets an exception escape, because both catch paths end by
		/// returning default(TResult), which is null for any reference type. The specific
		/// FaultException catch must come before the general Exception catch, because C# rejects
		/// the reverse order.
		/// </summary>
		private TResult Execute<TParam, TResult>(TParam param, 
			ServerCallDelegate<TParam, TResult> serverCall, 
			Action<FaultException<UssJalsavanError>> exceptionCallback)
		{
			try
			{
				return serverCall(param);
			}
			catch (FaultException<UssJalsavanError> uce)
			{
				// the server may throw FaultException<UssJalsavanError>. If specified, propagate it back to the caller through exceptionCallback
				if (exceptionCallback != null)
					exceptionCallback(uce);

				// The service fault is passed through unchanged, so its UssJalsavanError detail
				// reaches the exception callback as sent.
				return default(TResult);
			}
			catch (Exception e)
			{
				// WCF would return any unexpected error coming from the server as CommunicationException after the channel has been aborted.
				// We'll convert it into FaultException if exceptionCallback requested (so only USS related calls will get the notification)
				
				if(exceptionCallback != null)
					exceptionCallback(new FaultException<UssJalsavanError>(new UssJalsavanError { ErrorMessage = e.Message, ExceptionStackTrace = e.StackTrace }));
			}

			// Reached only after the general catch. For example, an exception with message M is
			// wrapped in a new UssJalsavanError with ErrorMessage M and the original stack trace,
			// passed to exceptionCallback if one was given, and the caller still receives
			// default(TResult).
			return default(TResult);
		}
	}
}
