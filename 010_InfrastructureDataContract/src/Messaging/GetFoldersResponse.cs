/*
 * Reply holding the folder names as plain strings, next to the inherited Exception field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetFoldersResponse : MessagingResponseBase
    {
        [DataMember]
        public List<string> Folders { get; set; }
    }
}
