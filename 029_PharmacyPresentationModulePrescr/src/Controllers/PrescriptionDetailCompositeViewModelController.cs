/*
 * Gives access to prescription services, transfers, data contexts, summaries, therapeutic
 * compliance and work order statuses through service clients that are created per call. Most reads
 * come in two forms. One calls the loader directly and returns its result. The other hands the
 * argument, the loader and a callback to a QueueableController dedicated to that operation, and
 * some of these queues can be cancelled. The queues live in a static list indexed by the enum, so
 * every instance of this controller shares them. GetOpenWorkOrders has only the direct form.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;
using Infrastructure.Proxy;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionDetailCompositeViewModelController : IPrescriptionDetailCompositeViewModelController
    {
        /// <summary>
        /// The queues of this controller, in the order of their names in QueueableControllers.
        /// </summary>
        private enum QueueableControllerQueueNames
        {
            /// <summary>
            /// Each value, cast to int, indexes QueueableControllers, so the enum order must match
            /// the order of names passed to InitList. For example, GetPrescriptionDataContext is 2
            /// and selects the third queue; a new queue must be added at the same position in both.
            /// </summary>
            GetPrescriptionService,
            GetTransferPrescriptionService,
            GetPrescriptionDataContext,
            PopulateSummaryFields,
            GetTherapeuticComplianceForPatient,
            GetPrescriptionServiceRxSummaryWorkOrderStatuses
        }

        /// <summary>
        /// The client factories are invoked on every call, so each request obtains its client from
        /// the factory afresh.
        /// </summary>
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;
        protected readonly Func<ITransactionServiceSimpleClient> TransactionClient;
		protected readonly Func<IPatientServiceSimpleClient> PatientClient;

		/// <summary>
		/// Static, so a Cancel issued through any instance acts on the same queue object that every
		/// other instance enqueues into.
		/// </summary>
		private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PrescriptionDetailCompositeViewModelController.GetPrescriptionService", "PrescriptionDetailCompositeViewModelController.GetTransferPrescriptionService", "PrescriptionDetailCompositeViewModelController.GetPrescriptionDataContext",
            "PrescriptionDetailCompositeViewModelController.PopulateSummaryFields", "PrescriptionDetailCompositeViewModelController.GetTherapeuticComplianceForPatient", "PrescriptionDetailCompositeViewModelController.GetPrescriptionServiceRxSummaryWorkOrderStatuses");

		public PrescriptionDetailCompositeViewModelController(
			Func<IPrescriptionServiceSimpleClient> prescriptionClient, Func<ITransactionServiceSimpleClient> transactionClient, Func<IPatientServiceSimpleClient> patientClient)
        {
            PrescriptionClient = prescriptionClient;
            TransactionClient = transactionClient;
			PatientClient = patientClient;
        }

        public void CancelGetPrescriptionDataContext()
        {
            QueueableControllers[(int)QueueableControllerQueueNames.GetPrescriptionDataContext].Cancel();
        }
        public PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionServiceUniqueId)
        {
            // The synchronous overload bypasses the queue and runs the loader on the calling
            // thread, so CancelGetPrescriptionService has no effect on it.
            return LoadServiceAsync(prescriptionServiceUniqueId);
        }

        public void GetPrescriptionService(Guid prescriptionServiceUniqueId, Action<PrescriptionServiceDataContract> callback)
        {
            QueueableControllers[(int)QueueableControllerQueueNames.GetPrescriptionService].Enqueue(prescriptionServiceUniqueId, LoadServiceAsync, callback);
        }

        private PrescriptionServiceDataContract LoadServiceAsync(Guid prescriptionServiceUniqueId)
        {
            // The requested sections are combined as bit flags: transfer information, context and
            // context detail.
            return PrescriptionClient().GetPrescriptionService(new GetPrescriptionServiceDataContract(prescriptionServiceUniqueId, Pharmacy.DataContract.Prescription.FillInfosSection.TransfertInformations | Pharmacy.DataContract.Prescription.FillInfosSection.Context | Pharmacy.DataContract.Prescription.FillInfosSection.ContextDetail));
        }

        public void GetPrescriptionDataContext(PrescriptionDataContextParameter prescriptionParameter, Action<PrescriptionDataContext> callback) {

            QueueableControllers[(int)QueueableControllerQueueNames.GetPrescriptionDataContext].Enqueue(prescriptionParameter, LoadPrescriptionDataContextAsync, callback);
        }

        public void PopulateSummaryFields(DisPrescriptionServiceSummaryDataContract summary, Action<DisPrescriptionServiceSummaryDataContract> callback)
        {
            QueueableControllers[(int)QueueableControllerQueueNames.PopulateSummaryFields].Enqueue(summary, PopulateSummaryFieldsAsync, callback);
        }

        private DisPrescriptionServiceSummaryDataContract PopulateSummaryFieldsAsync(DisPrescriptionServiceSummaryDataContract summary)
        {
            return PrescriptionClient().PopulateSummaryFields(summary);
        }

        public void CancelPopulateSummaryFields()
        {
            QueueableControllers[(int)QueueableControllerQueueNames.PopulateSummaryFields].Cancel();
        }

        private PrescriptionDataContext LoadPrescriptionDataContextAsync(PrescriptionDataContextParameter prescriptionParameter) {           
            // The parameter's four values are forwarded positionally, in this order: service id,
            // transfer service id, transfer-in id, force-reload flag.
            return PrescriptionClient().GetPrescriptionDataContext(new Infrastructure.DataContract.Prescription.ReadPrescriptionServiceDataContract(prescriptionParameter.PrescriptionServiceUniqueId, prescriptionParameter.TransferServiceUniqueId, prescriptionParameter.TransferInUniqueId, prescriptionParameter.ForceReloadTransfers));
        }

        public void CancelGetPrescriptionService()
        {
            QueueableControllers[(int)QueueableControllerQueueNames.GetPrescriptionService].Cancel();
        }

        public void GetTransferPrescriptionService(Pharmacy.DataContract.Prescription.GetTransferPrescriptionServiceParamDataContract param, Action<PrescriptionServiceDataContract> callback)
        {
            QueueableControllers[(int)QueueableControllerQueueNames.GetTransferPrescriptionService].Enqueue(param, LoadTransferServiceAsync, callback);
        }

        public PrescriptionServiceDataContract GetTransferPrescriptionService(Pharmacy.DataContract.Prescription.GetTransferPrescriptionServiceParamDataContract param)
        {
            // Like GetPrescriptionService, this direct overload skips the queue and cannot be
            // cancelled.
            return LoadTransferServiceAsync(param);
        }

        public void CancelGetTransferPrescriptionService()
        {
            QueueableControllers[(int)QueueableControllerQueueNames.GetTransferPrescriptionService].Cancel();
        }

        private PrescriptionServiceDataContract LoadTransferServiceAsync(Pharmacy.DataContract.Prescription.GetTransferPrescriptionServiceParamDataContract param)
        {
            return PrescriptionClient().GetTransferPrescriptionService(param);
        }

        public void GetTherapeuticComplianceForPatient(GetTherapeuticComplianceForPatientDataContract getTherapeuticComplianceForPatient, Action<IEnumerable<TherapeuticComplianceDataContract>> callback)
        {
            // The method group resolves to the private one-argument overload below, the only one
            // whose signature fits the loader delegate. This queue has no cancel method in this
            // class.
            QueueableControllers[(int)QueueableControllerQueueNames.GetTherapeuticComplianceForPatient].Enqueue(getTherapeuticComplianceForPatient, GetTherapeuticComplianceForPatient, callback);
        }
        private IEnumerable<TherapeuticComplianceDataContract> GetTherapeuticComplianceForPatient(GetTherapeuticComplianceForPatientDataContract getTherapeuticComplianceForPatient)
        {
            return PrescriptionClient().GetTherapeuticComplianceForPatient(getTherapeuticComplianceForPatient);
        }

        public List<WorkOrderDataContract> GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request)
        {
            // Goes straight to the transaction client, with no queue, callback or cancellation.
            return TransactionClient().GetOpenWorkOrders(request);
        }

        public void GetPrescriptionServiceRxSummaryWorkOrderStatuses(Guid patientUniqueId, Action<List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract>> callback)
        {
            // This queue, too, has no cancel method here. The loader reads from the patient
            // client, not the prescription client.
            QueueableControllers[(int)QueueableControllerQueueNames.GetPrescriptionServiceRxSummaryWorkOrderStatuses].Enqueue(patientUniqueId, GetPrescriptionServiceRxSummaryWorkOrderStatuses, callback);
        }
        private List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract> GetPrescriptionServiceRxSummaryWorkOrderStatuses(Guid patientUniqueId)
        {
            return PatientClient().GetPrescriptionServiceRxSummaryWorkOrderStatuses(patientUniqueId);
        }
    }
}
