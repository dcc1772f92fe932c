namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// This is used as a parameter to determine the returned data contract type.
    /// </summary>
    public enum SearchPharmacyLinkTasksQueryType
    {
        /// <summary>
        /// Returns a TaskItemDataContractLight
        /// </summary>
        TaskItem,
        /// <summary>
        /// Returns TaskItemPatientDataContractLight
        /// </summary>
        TaskItemPatient,
        /// <summary>
        /// Returns TaskItemPatientPrescriptionDataContractLight
        /// </summary>
        TaskItemPatientPrescription
    }
}
