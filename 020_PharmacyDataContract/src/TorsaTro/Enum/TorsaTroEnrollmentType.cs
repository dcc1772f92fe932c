/*
 * Enrollment kinds; EnrollmentAppClinicPlus is explicitly 2, which is its implicit position
 * anyway.
 */
namespace Pharmacy.DataContract.TorsaTro.Enum
{
    public enum TorsaTroEnrollmentType
    {
        Card,
        Email,
        EnrollmentAppClinicPlus = 2
    }
}
