/*
 * Response data contract holding only the total count of unread messages.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.Fax
{
    [DataContract]
    public class GetUnreadMessagesTotalCountResponseDataContract
    {
        [DataMember]
        public int Count { get; set; }
    }
}
