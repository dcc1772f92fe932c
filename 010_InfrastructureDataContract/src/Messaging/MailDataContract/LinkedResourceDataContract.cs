/*
 * Serializable mirror of a System.Net.Mail LinkedResource. The constructor captures its content
 * ID, link, content type, transfer encoding and a buffered copy of its content stream, and
 * GetLinkedResource turns them back into a LinkedResource. Clone copies the fields but shares the
 * stream.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [DataContract]
    public class LinkedResourceDataContract : ICloneable
    {
        [DataMember]
        public string ContentId { get; set; }

        [DataMember, XmlIgnore]
        public Uri ContentLink { get; set; }

        [DataMember]
        public Stream ContentStream { get; set; }

        [DataMember]
        public ContentTypeDataContract ContentType { get; set; }

        [DataMember]
        public TransferEncoding TransferEncoding { get; set; }

        protected LinkedResourceDataContract()
        {            
        }

        public LinkedResourceDataContract(LinkedResource linkedResource)
        {
            ContentId = linkedResource.ContentId;
            ContentLink = linkedResource.ContentLink;
            ContentType = new ContentTypeDataContract(linkedResource.ContentType);
            TransferEncoding = linkedResource.TransferEncoding;
            // Without a source stream, ContentStream stays null.
            if (linkedResource.ContentStream == null) return; 

            // The source stream must support seeking; it is read from the start to its end.
            linkedResource.ContentStream.Position = 0;
            var buffer = new MemoryStream();
            linkedResource.ContentStream.CopyTo(buffer);
            // Copying into a fresh MemoryStream detaches the contract from the source stream and
            // leaves the new stream's position at zero.
            ContentStream = new MemoryStream(buffer.ToArray());
        }

        public LinkedResource GetLinkedResource()
        {
            // The stored Stream itself is passed in, not a copy, so the returned LinkedResource
            // and this contract share one stream. ContentType must be non-null.
            return new LinkedResource(ContentStream)
                       { 
                            ContentId = ContentId,
                            ContentLink = ContentLink,
                            ContentType = ContentType.GetContentType(),
                            TransferEncoding = TransferEncoding
                       };
        }

        public object Clone()
        {
            // ContentType is deep-copied, while ContentStream remains the same Stream instance in
            // both objects.
            return new LinkedResourceDataContract
            {
                ContentId = ContentId,
                ContentLink = ContentLink,                                                
                ContentStream = ContentStream,
                ContentType = ContentType == null ? null : (ContentTypeDataContract)ContentType.Clone(),
                TransferEncoding = TransferEncoding
            };
        }
    }
}
