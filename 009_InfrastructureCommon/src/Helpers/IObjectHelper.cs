/*
 * Contract that maps an object to a long identifier.
 */
namespace Infrastructure.Common.Helpers
{
    public interface IObjectHelper
    {
        long GetObjectId(object o);
    }
}
