/*
 * Kind of change between two versions of an item: none, added, updated or deleted.
 */
namespace Infrastructure.Common.Compare
{
    public enum DifferenceType
    {
        None,
        Add,
        Update,
        Delete
    }
}
