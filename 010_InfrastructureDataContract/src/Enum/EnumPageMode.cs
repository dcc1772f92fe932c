/*
 * Page modes with explicit values: Display 0, Edit 1, Create 2.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum EnumPageMode
    {
        Display = 0,
        Edit = 1,
        Create = 2,
    }
}
