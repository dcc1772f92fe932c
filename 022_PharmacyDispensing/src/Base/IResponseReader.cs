/*
 * Parses a message string into a result contract; covariant in that type.
 */
namespace Pharmacy.Dispensing.Base
{
    public interface IResponseReader<out TDataContract>
    {
        TDataContract Read(string message);
    }
}
