using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.Helper
{
    /// <summary>
    /// Button state queries over the application context's active view, workflow and
    /// prescription service.
    /// </summary>
    public class PrescriptionButtonStateHelper : IPrescriptionButtonStateHelper
    {
        private readonly IApplicationContext _applicationContext;

        public PrescriptionButtonStateHelper(IApplicationContext applicationContext)
        {
            _applicationContext = applicationContext;
        }

        #region Properties

        private PrescriptionServiceDataContract ActivePrescription => _applicationContext.ActivePrescriptionService;

        private WorkflowType? ActiveWorkflowType => _applicationContext.ActiveWorkflow?.WorkflowType;

        #endregion

        #region View and workflow

        public bool IsInPrescriptionView(string viewKey)
        {
            return viewKey == ViewportViews.PrescriptionRead.ToString();
        }

        public bool IsInPrescriptionWorkflow()
        {
            return ActiveWorkflowType.HasValue && ActiveWorkflowType.Value.IsPrescriptionWorkflow();
        }

        public bool IsInCreatePrescriptionWorkflow()
        {
            return ActiveWorkflowType == WorkflowType.CreatePrescription;
        }

        public bool IsInUpdatePrescriptionServiceWorkflow()
        {
            return ActiveWorkflowType == WorkflowType.UpdatePrescriptionService;
        }

        public bool IsInRefillPrescriptionWorkflow()
        {
            return ActiveWorkflowType == WorkflowType.RefillPrescription;
        }

        /// <summary>
        /// Consulting a prescription whose active service comes from the DIS.
        /// </summary>
        public bool IsInConsultationDisPrescriptionServiceWorkflow()
        {
            return ActiveWorkflowType == WorkflowType.ConsultPrescription
                   && ActivePrescription?.PrescriptionSpecific != null
                   && ActivePrescription.PrescriptionSpecific.IsDis;
        }

        #endregion

        #region Active prescription

        public bool ActivePrescriptionIsStopped()
        {
            return PrescriptionIsStopped(ActivePrescription);
        }

        public bool ActivePrescriptionIsDeferred()
        {
            return ActivePrescription.IsDeferred();
        }

        public bool ActivePrescriptionIsReferenceRx()
        {
            return PrescriptionIsReferenceRx(ActivePrescription);
        }

        public bool ActivePrescriptionIsAdministrativeService()
        {
            return PrescriptionIsAdministrativeService(ActivePrescription);
        }

        public bool ActivePrescriptionIsTransferred()
        {
            return ActivePrescription.IsTransfer();
        }

        public bool ActivePrescriptionIsOverTheCounterRx()
        {
            return PrescriptionIsOverTheCounterRx(ActivePrescription);
        }

        public bool ActivePrescriptionIsDeferredAndNotATransferIn()
        {
            return ActivePrescription.IsDeferred() && !ServiceIsTransferIn(ActivePrescription);
        }

        /// <summary>
        /// A DIS prescription is selected when the list's selection supplied a DIS number.
        /// </summary>
        public bool DisPrescriptionIsSelected(PrescriptionServiceListState prescriptionServiceListState)
        {
            return prescriptionServiceListState != null
                   && prescriptionServiceListState.Selected > 0
                   && !string.IsNullOrEmpty(prescriptionServiceListState.DisOnlySelectedRxNumber);
        }

        #endregion

        #region Given prescription

        public bool PrescriptionIsReferenceRx(PrescriptionServiceDataContract prescription)
        {
            return prescription.IsReferenceRx();
        }

        public bool PrescriptionIsAdministrativeService(PrescriptionServiceDataContract prescription)
        {
            return prescription.IsAdministrativeService();
        }

        public bool PrescriptionIsStopped(PrescriptionServiceDataContract prescription)
        {
            return prescription.IsStopped();
        }

        public bool PrescriptionIsOverTheCounterRx(PrescriptionServiceDataContract prescription)
        {
            return prescription.IsOverTheCounter();
        }

        public bool ServiceIsTransferIn(PrescriptionServiceDataContract service)
        {
            return service.IsTransferIn();
        }

        public bool ServiceIsTransferOut(PrescriptionServiceDataContract service)
        {
            return service.IsTransferOut();
        }

        #endregion
    }
}
