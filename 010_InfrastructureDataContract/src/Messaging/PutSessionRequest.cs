/*
 * Request with no members; its reply tells whether a session was logged.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class PutSessionRequest { }
}
