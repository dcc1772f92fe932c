/*
 * Request with no members, used to ask for the folder list.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetFoldersRequest { }
}
