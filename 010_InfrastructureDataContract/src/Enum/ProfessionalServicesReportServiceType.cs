/*
 * Twelve values numbered 0 to 11 without gaps, each labelled through
 * ProfessionalServicesReportServiceTypeRes by EnumResource.
 */
using Infrastructure.DataContract.Attributes;
using ProfessionalServicesReportServiceTypeRes = Infrastructure.DataContract.Resources.Enum.ProfessionalServicesReportServiceType;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents the service type for professional services' report.
    /// </summary>
    [EnumResource(typeof(ProfessionalServicesReportServiceTypeRes))]
    public enum ProfessionalServicesReportServiceType
    {
        /// <summary>
        /// AdministrativeService is zero, so an unset field of this type holds it.
        /// </summary>
        AdministrativeService = 0,
        AdjustPrescription = 1,
        Deprescribing = 2,
        LaboratoryAnalysis = 3,
        Opinion = 4,
        PatientRecordAnalysis = 5,
        PrescribeMinorAilment = 6,
        PrescribeWithoutDiagnosis = 7,
        RenewPrescription = 8,
        Refusal = 9,
        Substitution = 10,
        /// <summary>
        /// Highest value is 11. The trailing comma lets a member be appended without editing this
        /// line.
        /// </summary>
        Other = 11,
    }
}
