/*
 * Editor modes Add, Update and Copy, implicitly numbered 0, 1 and 2.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum EditorMode
    {
        Add,
        Update,
        Copy
    }
}
