/*
 * Kinds of recipient; Unknown is zero, the value an unset field holds.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum RecipientType
    {
        Unknown = 0,

        Patient = 1,

        ApplicationUser = 2,

        PatientPortalUserAccount = 3,
    }
}
