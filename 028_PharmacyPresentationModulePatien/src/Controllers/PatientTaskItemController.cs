/*
 * Serves patient follow-up task items and application user lookups. User records come
 * synchronously from a pharmacy CDM client. Two follow-up reads go through a static list of
 * QueueableController entries together with a callback. Only the first entry, used for reading a
 * patient's follow-ups, can be cancelled through this controller.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.USS;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Controller;
using Pharmacy.DataContract.USS;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
	public class PatientTaskItemController : IPatientTaskItemController
	{
		/// <summary>
		/// Both fields are factories; each method calls Invoke to obtain a client at the time of
		/// the call.
		/// </summary>
		private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
		private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
		
		public PatientTaskItemController(Func<IPatientServiceSimpleClient> patientClientFactory, Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
		{
			_patientClientFactory = patientClientFactory;
			_pharmacyCdmClientFactory = pharmacyCdmClientFactory;
		}

		public ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract guidListDataContract)
		{
			// Runs synchronously: the whole Guid list is sent in one CDM call and the resulting
			// array is returned as is.
			return _pharmacyCdmClientFactory.Invoke().ReadListOfApplicationUsersIncludingDeleted(guidListDataContract);
		}

		/// <summary>
		/// Index 0 serves ReadFollowUpsForPatient and index 1 serves GetPatientFollowUpsForAlert,
		/// matching the order of the names.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PatientTaskItemController.ReadFollowUpsForPatient",
																													  "PatientTaskItemController.GetPatientFollowUpsForAlert");
		
		public void ReadFollowUpsForPatient(Guid patientUniqueId, Action<TaskItemCollectionDataContract> callback)
		{
			QueueableControllers[0].Enqueue(patientUniqueId, ReadFollowUpsForPatient, callback);
		}

		private TaskItemCollectionDataContract ReadFollowUpsForPatient(Guid patientUniqueId)
		{
			// The id is passed unchanged, with no Guid.Empty check here.
			return _patientClientFactory.Invoke().ReadFollowUpsForPatient(patientUniqueId);
		}

		public void CancelReadFollowUpsForPatient()
		{
			// Cancel is called on entry 0 only, so a pending GetPatientFollowUpsForAlert request
			// on entry 1 is not affected. Because the list is static, the call reaches the entry
			// shared by all instances.
			QueueableControllers[0].Cancel();
		}
		
		public void GetPatientFollowUpsForAlert(Guid patientUniqueId, Action<TaskItemCollectionDataContract> callback)
		{
			QueueableControllers[1].Enqueue(patientUniqueId, GetPatientFollowUpsForAlert, callback);
		}

		private TaskItemCollectionDataContract GetPatientFollowUpsForAlert(Guid patientUniqueId)
		{
			return _patientClientFactory.Invoke().GetPatientFollowUpsForAlert(patientUniqueId);
		}
	}
}
