/*
 * A byte-backed account type with a single member, Personal, at 0.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum AccountType : byte
    {
        Personal = 0
    }
}
