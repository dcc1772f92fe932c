/*
 * Enrollment method; CardAndEmail is its own value 2, not Card | Email.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.TorsaTroEnrollmentMethodType))]
    public enum TorsaTroEnrollmentMethodType
    {
        Card,
        Email,
        CardAndEmail,
    }
}
