/*
 * Names the kinds of change to a master workflow's data contract, from patient authorizations and
 * claims to consents and DIS profile loads; values follow declaration order from 0 to 15.
 */
namespace Infrastructure.DataContract.Workflow
{
    public enum MasterWorkflowDataContractChangeType
    {
        PatientAuthorizations,
        TorsaTroPatient,
        CompliancePackOutputs,
        TorsaTroPatientRequests,
        ClaimGroup,
        ClaimSingle,
        PatientDataContract,
        PatientPreAuthorizedRefills,
        PatientExtendedInformation,
        /// <summary>
        /// Shares its name with WorkflowEventType.UpdateFamilyStatus, but the values differ (9
        /// here, 38 there), so a numeric cast between the two enums does not match names.
        /// </summary>
        UpdateFamilyStatus,
        PharmacyLinkTaskItemsChanged,
        PharmacyLinkProfilesChanged,
        PatientConsentsChanged,
        AutoRefillPreferencesChanged,
        DisPatientChanged,
        DisProfileLoaded
    }
}
