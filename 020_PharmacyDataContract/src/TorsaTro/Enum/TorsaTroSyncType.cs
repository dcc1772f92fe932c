/*
 * Six sync kinds, Basic 0 through ReactivateAccount 5.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroSyncType
    {
        Basic,
        Complete,
        Removal,
        Deactivation,
        ResetPassword,
        ReactivateAccount
    }
}
