/*
 * Byte-backed: Patient is 0 and the default, and HealthProfessional is 1.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum CacheHistoryEntityType : byte
    {
        Patient = 0,
        HealthProfessional = 1
    }
}
