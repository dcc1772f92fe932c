/*
 * Request to move the listed message uids out of SrcFolder and into DstFolder; the reply carries
 * only its Exception.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class MoveMessageRequest
    {
        [DataMember]
        public string SrcFolder { get; set; }

        [DataMember]
        public List<long> MessageUids { get; set; }

        [DataMember]
        public string DstFolder { get; set; }
    }
}
