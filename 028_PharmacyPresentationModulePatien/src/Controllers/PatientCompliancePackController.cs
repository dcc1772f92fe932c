/*
 * Wraps the prescription service's compliance-pack operations for the patient module, mostly as
 * asynchronous calls that take a callback. Each asynchronous public method hands its argument, a
 * private worker of the same name and the caller's callback to one entry of the static queue list.
 * It picks the entry whose position matches the position of its name in that list, and the worker
 * calls the service through the client factory. Cancel methods target those same entries. Note
 * writes, the parameter write and the public printing-preference read without a callback call the
 * service directly on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.CompliancePack;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientCompliancePackController : IPatientCompliancePackController
    {
        #region Private Member Variables

        /// <summary>
        /// Kept as a factory rather than a client instance: every worker and direct call invokes it
        /// again, so each service call obtains its client at the moment it runs.
        /// </summary>
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClient;

        /// <summary>
        /// Static, so every instance of this controller shares these queues. The order of names
        /// fixes the indices used below, from HasPatientCompliancePack at 0 to
        /// GetLastPrescriptionServices at 9. Inserting a name in the middle would shift every later
        /// index and send methods to the wrong queue, so new entries belong at the end.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PatientCompliancePackController.HasPatientCompliancePack",
                "PatientCompliancePackController.GetPatientCompliancePackHistory",
                "PatientCompliancePackController.GetCompliancePackLayout",
                "PatientCompliancePackController.GetPatientCompliancePackChanges",
                "PatientCompliancePackController.UpdatePatientCompliancePackSignatures",
                "PatientCompliancePackController.SignNewPatientCompliancePackVersion",
                "PatientCompliancePackController.GetPatientCompliancePackChangeDiff",
                "PatientCompliancePackController.ReadAllNotesForPatientCompliancePack",
                "PatientCompliancePackController.ReadCompliancePackPrintingPreference",
                "PatientCompliancePackController.GetLastPrescriptionServices"
            );

        #endregion

        #region Constructor

        public PatientCompliancePackController(Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            _prescriptionClient = prescriptionClient;
        }

        #endregion

        #region Private Methods

        #region HasPatientCompliancePack

        public void HasPatientCompliancePack(Guid patientUniqueId, Action<bool> callback)
        {
            // Entry 0; the private overload below does the service call, and its bool result is
            // what the callback receives.
            QueueableControllers[0].Enqueue(patientUniqueId, HasPatientCompliancePack, callback);
        }

        private bool HasPatientCompliancePack(Guid patientUniqueId)
        {
            return _prescriptionClient().HasPatientCompliancePack(patientUniqueId);
        }

        #endregion

        #region GetPatientCompliancePackHistory

        public void GetPatientCompliancePackHistory(Guid patientUniqueId, Action<List<PatientCompliancePackHistoryDataContract>> callback)
        {
            QueueableControllers[1].Enqueue(patientUniqueId, this.GetPatientCompliancePackHistory, callback);
        }

        private List<PatientCompliancePackHistoryDataContract> GetPatientCompliancePackHistory(Guid patientUniqueId)
        {
            // The service takes a request contract here, so the bare patient Guid is wrapped,
            // unlike HasPatientCompliancePack, which passes the Guid straight through.
            return _prescriptionClient().GetPatientCompliancePackHistory(new GetPatientCompliancePackHistoryDataContract
            {
                PatientUniqueId = patientUniqueId
            });
        }

        #endregion

        #region GetCompliancePackLayout

        public void GetCompliancePackLayout(GetCompliancePackLayoutRequestDataContract request,
                                            Action<CompliancePackLayoutDataContract> callback)
        {
            // Entry 2; the request contract is passed to the service unchanged.
            QueueableControllers[2].Enqueue(request, this.GetCompliancePackLayout, callback);
        }

        private CompliancePackLayoutDataContract GetCompliancePackLayout(
            GetCompliancePackLayoutRequestDataContract request)
        {
            return _prescriptionClient().GetCompliancePackLayout(request);
        }

        #endregion

        #region GetPatientCompliancePackChanges

        public void GetPatientCompliancePackChanges(GetPatientCompliancePackChangesRequestDataContract request,
                                                    Action<List<PatientCompliancePackChangeDataContract>> callback)
        {
            // Entry 3, which is also the queue that CancelGetPatientCompliancePackChanges acts on.
            QueueableControllers[3].Enqueue(request, this.GetPatientCompliancePackChanges, callback);
        }

        private List<PatientCompliancePackChangeDataContract> GetPatientCompliancePackChanges(
            GetPatientCompliancePackChangesRequestDataContract request)
        {
            return _prescriptionClient().GetPatientCompliancePackChanges(request);
        }

        public void CancelGetPatientCompliancePackChanges()
        {
            // Takes no argument, so it acts on queue entry 3 as a whole rather than on one
            // particular request.
            QueueableControllers[3].Cancel();
        }

        #endregion

        #region UpdatePatientCompliancePackSignatures

        public void UpdatePatientCompliancePackSignatures(UpdatePatientCompliancePackSignaturesRequestDataContract request, Action<EmptyDataContract> callback)
        {
            // Entry 4; the callback gets an EmptyDataContract, not data, once the update has run.
            QueueableControllers[4].Enqueue(request, this.UpdatePatientCompliancePackSignatures, callback);
        }

        private EmptyDataContract UpdatePatientCompliancePackSignatures(
            UpdatePatientCompliancePackSignaturesRequestDataContract request)
        {
            _prescriptionClient().UpdatePatientCompliancePackSignatures(request);
            // The service call returns nothing, so an EmptyDataContract is produced to give the
            // queued work a result to pass to the callback.
            return new EmptyDataContract();
        }

        #endregion

        #region SignNewPatientCompliancePackVersion

        public void SignNewPatientCompliancePackVersion(SignNewPatientCompliancePackVersionRequestDataContract request, Action<EmptyDataContract> callback)
        {
            // Entry 5; it follows the same empty-result pattern as the signature update above.
            QueueableControllers[5].Enqueue(request, this.SignNewPatientCompliancePackVersion, callback);
        }

        private EmptyDataContract SignNewPatientCompliancePackVersion(
            SignNewPatientCompliancePackVersionRequestDataContract request)
        {
            _prescriptionClient().SignNewPatientCompliancePackVersion(request);
            return new EmptyDataContract();
        }

        #endregion

        #region GetPatientCompliancePackChangeDiff

        public void GetPatientCompliancePackChangeDiff(GetPatientCompliancePackChangeDiffRequestDataContract request, Action<PatientCompliancePackChangeDiffDataContract> callback)
        {
            // Entry 6, shared with CancelGetPatientCompliancePackChangeDiff below.
            QueueableControllers[6].Enqueue(request, GetPatientCompliancePackChangeDiff, callback);
        }

        private PatientCompliancePackChangeDiffDataContract GetPatientCompliancePackChangeDiff(
            GetPatientCompliancePackChangeDiffRequestDataContract request)
        {
            return _prescriptionClient().GetPatientCompliancePackChangeDiff(request);
        }

        public void CancelGetPatientCompliancePackChangeDiff()
        {
            QueueableControllers[6].Cancel();
        }

        #endregion
        
        
        #endregion
        #region PatientCompliancePackNote

        public void ReadAllNotesForPatientCompliancePack(Guid patientCompliancePackUniqueId,
            Action<List<PatientCompliancePackNoteDataContract>> callback)
        {
            // Entry 7; keyed by the compliance pack's unique id, not by the patient id used in the
            // earlier reads.
            QueueableControllers[7].Enqueue(
                patientCompliancePackUniqueId,
                this.ReadAllNotesForPatientCompliancePack,
                callback);
        }

        private List<PatientCompliancePackNoteDataContract> ReadAllNotesForPatientCompliancePack(
            Guid patientCompliancePackUniqueId)
        {
            return _prescriptionClient().ReadAllNotesForPatientCompliancePack(patientCompliancePackUniqueId);
        }

        public void CreatePatientCompliancePackNote(CreatePatientCompliancePackNoteDataContract dc)
        {
            // Not queued: the caller blocks until the service returns, and any exception the
            // client throws reaches the caller directly.
            _prescriptionClient().CreatePatientCompliancePackNote(dc);
        }

        public void UpdatePatientCompliancePackNote(PatientCompliancePackNoteDataContract dc)
        {
            _prescriptionClient().UpdatePatientCompliancePackNote(dc);
        }

        public void DeletePatientCompliancePackNote(Guid patientCompliancePackNoteUniqueId)
        {
            _prescriptionClient().DeletePatientCompliancePackNote(patientCompliancePackNoteUniqueId);
        }

        #endregion

        #region PatientCompliancePackParameter

        public void CreateUpdatePatientCompliancePackParameter(PatientCompliancePackDataContract dc)
        {
            // Forwards the whole pack contract to the service directly, with no queue and no
            // callback.
            _prescriptionClient().CreateUpdatePatientCompliancePackParameter(dc);
        }

        #endregion

        #region PrintingPreference

        public void ReadCompliancePackPrintingPreference(Guid printingPreferenceUniqueId, Action<PrintCompliancePackParamDataContract> callback)
        {
            // Entry 8; the worker is the public synchronous overload below, so the same read can
            // also be made directly and blocking.
            QueueableControllers[8].Enqueue<Guid, PrintCompliancePackParamDataContract>(printingPreferenceUniqueId, ReadCompliancePackPrintingPreference, callback);
        }

        public PrintCompliancePackParamDataContract ReadCompliancePackPrintingPreference(Guid printingPreferenceUniqueId)
        {
            return _prescriptionClient().ReadCompliancePackPrintingPreference(printingPreferenceUniqueId);
        }

        #endregion
        #region GetLastPrescriptionServices

        public void GetLastPrescriptionServices(List<Guid> prescriptionIdentifiers, Action<List<PrescriptionServiceDataContract>> callback)
        {
            QueueableControllers[9].Enqueue(
                prescriptionIdentifiers, GetLastPrescriptionServices, callback);
        }

        private List<PrescriptionServiceDataContract> GetLastPrescriptionServices(List<Guid> prescriptionIdentifiers)
        {
            // Each returned entry carries a Service; only that part is kept for the callback.
            var legacyPrescriptionMediCationIssueHistoryList = _prescriptionClient().GetLastPrescriptionServiceDataContractList(prescriptionIdentifiers);
            // A null response is passed on as null rather than turned into an empty list, so
            // callbacks must handle both.
            if (legacyPrescriptionMediCationIssueHistoryList == null) return null;
            // Keeps count and order: three entries in give three services out, and an entry whose
            // Service is null yields a null element.
            return legacyPrescriptionMediCationIssueHistoryList.Select(l=> l.Service).ToList();
        }
        public void CancelGetLastPrescriptionServices()
        {
            // Cancels queue entry 9, the one GetLastPrescriptionServices uses.
            QueueableControllers[9].Cancel();
        }

        #endregion

    }
}
