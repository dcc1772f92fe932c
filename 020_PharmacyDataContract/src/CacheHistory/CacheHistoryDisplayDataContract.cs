/*
 * Declares a data contract with no members, so it serializes carrying no data.
 */
namespace Pharmacy.DataContract.CacheHistory
{
    using System.Runtime.Serialization;

    [DataContract]
    public class CacheHistoryDisplayDataContract
    {
    }
}
