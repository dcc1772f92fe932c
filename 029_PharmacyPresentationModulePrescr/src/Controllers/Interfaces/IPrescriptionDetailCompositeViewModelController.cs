/*
 * Provides the data the prescription detail composite view model loads: the prescription service
 * (by id or for a transfer), the prescription data context, DIS summary fields, therapeutic
 * compliance, open work orders and work order statuses for a patient. Several operations come in
 * both synchronous and callback forms, and three of the callback reads have matching cancel
 * methods.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionDetailCompositeViewModelController
    {
        /// <summary>
        /// These cancel methods take no arguments, so each applies to its operation as a whole.
        /// </summary>
        void CancelGetPrescriptionService();
        void CancelGetTransferPrescriptionService();
        void CancelGetPrescriptionDataContext();
        PrescriptionServiceDataContract GetPrescriptionService(Guid prescriptionServiceUniqueId);
        void GetPrescriptionService(Guid prescriptionServiceUniqueId, Action<PrescriptionServiceDataContract> callback);
        void GetPrescriptionDataContext(PrescriptionDataContextParameter prescriptionParameter, Action<PrescriptionDataContext> callback);
        void PopulateSummaryFields(DisPrescriptionServiceSummaryDataContract summary, Action<DisPrescriptionServiceSummaryDataContract> callback);
        void CancelPopulateSummaryFields();
        void GetTransferPrescriptionService(GetTransferPrescriptionServiceParamDataContract param, Action<PrescriptionServiceDataContract> callback);
        PrescriptionServiceDataContract GetTransferPrescriptionService(GetTransferPrescriptionServiceParamDataContract param);
        void GetTherapeuticComplianceForPatient(GetTherapeuticComplianceForPatientDataContract getTherapeuticComplianceForPatient, Action<IEnumerable<TherapeuticComplianceDataContract>> callback);
        List<WorkOrderDataContract> GetOpenWorkOrders(GetOpenWorkOrdersRequestDataContract request);
        void GetPrescriptionServiceRxSummaryWorkOrderStatuses(Guid patientUniqueId, Action<List<PrescriptionServiceRxSummaryWorkOrderStatusDataContract>> callback);
    }
}
