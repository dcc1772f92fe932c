/*
 * Adds no members, so it exposes only BusinessDataContract's members, under its own contract type.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class GroupDataContract : BusinessDataContract
    {

    }
}
