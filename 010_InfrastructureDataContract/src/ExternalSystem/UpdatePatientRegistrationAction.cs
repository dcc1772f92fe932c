/*
 * Registration actions numbered implicitly from CreatePendingRegistration 0 to DeleteRegistration
 * 3; inserting a member shifts later values.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum UpdatePatientRegistrationAction
    {
        CreatePendingRegistration = 0,
        UpdateRegistration,
        FinalizeRegistration,
        DeleteRegistration,
    }
}
