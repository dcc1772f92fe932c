/*
 * Byte-sized third-party kinds; Adjudicator is 0, the default value.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum SpecialConsiderationThirdParty : byte
    {
        Adjudicator = 0,
        Dis = 1,
        None = 2
    }
}
