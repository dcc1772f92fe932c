/*
 * Declares a single mapping from any object to a long identifier.
 */
namespace Pharmacy.Presentation.Helpers.Interface
{
    public interface IObjectIdHelper
    {
        long GetId(object o);
    }
}
