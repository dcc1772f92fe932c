/*
 * Registration link kinds; Patient is 0, so an unset value means Patient.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    public enum PatientRegistrationLinkType
    {
        Patient = 0,
        Dependent = 1,
        Deferred = 2,
    }
}
