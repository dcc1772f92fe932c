using Infrastructure.DataContract.USS;
using Pharmacy.DataContract.USS;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface ILinkedPharmaciesServiceSimpleClient
    {
        /// <summary>
        /// gets external providers.
        /// </summary>
        GetExternalProvidersResultDataContract GetExternalProviders();

        /// <summary>
        /// Gets the patient detail.
        /// </summary>
        /// <param name="request">The request.</param>
        GetPatientDetailResultDataContract GetPatientDetail(GetPatientDetailParamDataContract request);

        /// <summary>
        /// Gets the patient summary.
        /// </summary>
        /// <param name="request">The request.</param>
        GetPatientSummaryResultDataContract GetPatientSummary(GetPatientParamDataContract request);

        /// <summary>
        /// Gets the prescription files.
        /// </summary>
        /// <param name="request">The request.</param>
        GetPrescriptionFilesResultDataContract GetPrescriptionFiles(GetPrescriptionFilesParamDataContract request);

        /// <summary>
        /// Searches the linked pharmacies.
        /// </summary>
        /// <param name="request">The request.</param>
        LinkedMembersSearchResultsDataContract SearchLinkedPharmacies(LinkedMembersSearchParamDataContract request);

        /// <summary>
        /// Searches the patient.
        /// </summary>
        /// <param name="request">The request.</param>
        PatientSearchResultsDataContract SearchPatient(PatientSearchParamDataContract request);
    }
}
