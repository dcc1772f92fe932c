/*
 * Access levels on a short base: None, Full and Read.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum RoleAccessLevel : short
    {
        None = 0,
        Full = 1,
        Read = 2
    }
}
