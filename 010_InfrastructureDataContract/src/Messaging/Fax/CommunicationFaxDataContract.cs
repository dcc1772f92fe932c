/*
 * Data contract that carries one fax message and its metadata between services. It holds the text
 * content, routing names and number, folder and status codes, audit users and dates, and the
 * message direction.
 */
using System.Runtime.Serialization;
using System;

namespace Infrastructure.DataContract.Messaging.Fax
{
    [DataContract]
    public class CommunicationFaxDataContract : DataContractBase
    {
        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public bool CustomCoverPage { get; set; }
        
        /// <summary>
        /// Unlike the other properties, FileDataId has no DataMember attribute, so
        /// DataContractSerializer leaves it out and it arrives as null on the receiving side.
        /// </summary>
        public long? FileDataId { get; set; }
        
        [DataMember]
        public string FaxNumber { get; set; }

        [DataMember]
        public string PatientName { get; set; }
        
        [DataMember]
        public string SenderName { get; set; }
        
        [DataMember]
        public string DestinationName { get; set; }

        /// <summary>
        /// Folder, SourceFolder and Status are stored as plain numbers, with no enum bound to them
        /// in this class.
        /// </summary>
        [DataMember]
        public byte Folder { get; set; }

        [DataMember]
        public byte? SourceFolder { get; set; }

        [DataMember]
        public short Status { get; set; }

        [DataMember]
        public long? ExternalId { get; set; }

        [DataMember]
        public Guid? CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? CreationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public DateTime? SentDate { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public bool IsInbound { get; set; }

        [DataMember]
        public string FaxCoverPagePriority { get; set; }
    }
}
