/*
 * Has no members, so it serializes as an empty element.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class SessionRefreshListDataContract
    {
    }
}
