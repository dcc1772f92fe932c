/*
 * Request pairing a fax's id with an external fax id, both sent as long.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class UpdateFaxExternalIdRequest
    {
        [DataMember]
        public long FaxId { get; set; }

        [DataMember]
        public long ExternalFaxId { get; set; }
    }
}
