/*
 * Request with no members; sending it is all a session close needs.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class CloseSessionRequest { }
}
