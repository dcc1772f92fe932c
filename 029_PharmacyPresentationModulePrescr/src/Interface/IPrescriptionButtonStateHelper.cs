/*
 * Declares yes/no queries that a prescription screen can consult to set button state. They ask
 * which view or workflow is current, what state the active prescription is in, and the same state
 * tests applied to a prescription or service passed in. None of these queries acts on anything, so
 * callers combine the answers themselves.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Commands;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrescriptionButtonStateHelper
    {
        bool IsInPrescriptionView(string viewKey);
        bool IsInPrescriptionWorkflow();
        bool IsInCreatePrescriptionWorkflow();
        bool IsInUpdatePrescriptionServiceWorkflow();
        bool IsInRefillPrescriptionWorkflow();

        bool ActivePrescriptionIsStopped();
        bool ActivePrescriptionIsDeferred();
        bool ActivePrescriptionIsReferenceRx();
        bool ActivePrescriptionIsAdministrativeService();
        bool ActivePrescriptionIsTransferred();
        bool ActivePrescriptionIsOverTheCounterRx();
        /// <summary>
        /// Unlike the other selection checks, this one reads the selection from the list state it
        /// is given.
        /// </summary>
        bool DisPrescriptionIsSelected(PrescriptionServiceListState prescriptionServiceListState);

        bool IsInConsultationDisPrescriptionServiceWorkflow();

        bool PrescriptionIsReferenceRx(PrescriptionServiceDataContract prescription);
        bool PrescriptionIsAdministrativeService(PrescriptionServiceDataContract prescription);
        bool PrescriptionIsStopped(PrescriptionServiceDataContract prescription);
        bool PrescriptionIsOverTheCounterRx(PrescriptionServiceDataContract prescription);
        bool ServiceIsTransferIn(PrescriptionServiceDataContract service);
        bool ServiceIsTransferOut(PrescriptionServiceDataContract service);

        /// <summary>
        /// A combined check: the active prescription is deferred and is not a transfer-in.
        /// </summary>
        bool ActivePrescriptionIsDeferredAndNotATransferIn();
    }
}
