/*
 * Request setting the CommunicationFaxStatus of the fax identified by FaxId, together with the
 * DateTime that status applies to.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class UpdateFaxStatusRequest
    {
        [DataMember]
        public long FaxId { get; set; }

        [DataMember]
        public DateTime DateStatus { get; set; }

        [DataMember]
        public CommunicationFaxStatus FaxStatus { get; set; }
    }
}
