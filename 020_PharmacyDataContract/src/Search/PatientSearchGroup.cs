/*
 * Patient search groups; None is 0, the default when nothing is set.
 */
namespace Pharmacy.DataContract.Search
{
    public enum PatientSearchGroup
    {
        None,
        Recent,
        FamilyMember
    }
}
