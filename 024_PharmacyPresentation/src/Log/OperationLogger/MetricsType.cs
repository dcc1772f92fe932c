/*
 * Names operations tracked as metrics across prescription, product, patient and health
 * professional screens; members have implicit values counted from zero in declaration order, so
 * inserting or reordering shifts the later ones.
 */
namespace Pharmacy.Presentation.Log.OperationLogger
{
    public enum MetricsType
    {
        PrescriptionSelection,
        DisplayRxSummary,        
        /// <summary>
        /// A separate member from DisplayRxSummary for the case where a workflow is also created.
        /// </summary>
        DisplayRxSummaryWithWorkflowCreation,
        LoadRxSummary,       
        LoadRxSummaryTotal,
        LoadServicesHistory,
        RefillPrescriptions,
        SavePrescription,
        ProductSearch,
        ProductSelection,
        PatientSearch,
        DisplayPatientView,
        DisplaySelectedPatient,
        SaveNewPatient,
        SaveExistingPatient,
        HealthProfessionalSearch,
        PharmacistSearch,
        DisplayCounsellingSheet,
        DeletePrescriptionService,
        DisplayAnalysisRx,
        DisplayAnalysisPatient,
        UnlockUser,
        DisplayManageBalanceOwing,
        GetProfessionalServiceInput,
        SwitchPatientInWorkflowViewer,       
    }
}
