/*
 * Report kinds numbered 0 to 10 without gaps, each labelled through ReportTypeRes.
 */
using Infrastructure.DataContract.Attributes;
using ReportTypeRes = Infrastructure.DataContract.Resources.Enum.ReportType;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ReportTypeRes))]
    public enum ReportType
    {
        /// <summary>
        /// ReceiptAdvancedOptions is zero, so it is what an unset report type holds.
        /// </summary>
        ReceiptAdvancedOptions = 0,
        DeliveryForm = 1,
        MedicationAdministrationRecord = 2,
        Receipt = 3,
        PatientLabel = 4,
        GroupPatientList = 5,
        CompliancePackPreparation = 6,
        DetailedRxList = 7,
        ActivityStatement = 8,
        MultiUseDocumentation = 9,
        TherapeuticDrugMonitoring = 10
    }
}
