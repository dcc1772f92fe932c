/*
 * Serializable data contract with no members, so instances carry no data.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    [DataContract]
    public sealed class EmptyDataContract
    {

    }
}
