/*
 * Serializable copy of a System.Net.Mail attachment. The constructors read an Attachment built
 * from bytes, a file or a stream into plain properties, buffering the content into a byte array,
 * and GetAttachment rebuilds a new Attachment from them. Content type and disposition travel as
 * their own data contracts, which convert back through GetContentType and CopyTo.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.Serialization;
using System.Text;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [DataContract]
    public class AttachmentDataContract : ICloneable
    {
        [DataMember]
        public string ContentId { get;  set; }

        [DataMember]
        public long AttachmentId { get;  set; }

        [DataMember]
        public ContentDispositionDataContract ContentDisposition { get; set; }

        [DataMember]
        public ContentTypeDataContract ContentType { get;  set; }

        [DataMember]
        public byte[] ContentStream { get;  set; }

        [DataMember]
        public TransferEncoding TransferEncoding { get;  set; }       

        [DataMember]
        public string Name { get;  set; }

        [DataMember]
        public Encoding NameEncoding { get;  set; }

        protected AttachmentDataContract()
        {
        }

        /// <summary>
        /// Only ContentStream is set; ContentType and ContentDisposition stay null, so
        /// GetAttachment cannot be called on this instance until they are assigned.
        /// </summary>
        public AttachmentDataContract(byte[] data)
        {
            ContentStream = data;
        }

        public AttachmentDataContract(string filename)
        {

            // A blank path, or a file that does not exist, leaves every property at its default
            // instead of throwing.
            if (string.IsNullOrWhiteSpace(filename)) return;
            if (!File.Exists(filename)) return;
            using (var attachment = new Attachment(filename))
            {
                SetDataWithAttachment(attachment);
            }
        }

        public AttachmentDataContract(Stream stream, string filename)
        {
            if (stream == null) return;
            // The filename becomes the attachment name, and the content is copied out before the
            // temporary Attachment is disposed.
            using (var attachment = new Attachment(stream, filename))
            {
                SetDataWithAttachment(attachment);
            }
        }
        private void SetDataWithAttachment(Attachment attachment)
        {
            ContentId = attachment.ContentId;
            ContentDisposition = new ContentDispositionDataContract(attachment.ContentDisposition);
            ContentType = new ContentTypeDataContract(attachment.ContentType);
            Name = attachment.Name;
            TransferEncoding = attachment.TransferEncoding;
            NameEncoding = attachment.NameEncoding;
            if (attachment.ContentStream != null)
            {
                // The stream must support seeking; it is read from the start to its end.
                var buffer = new MemoryStream();
                attachment.ContentStream.Position = 0;
                attachment.ContentStream.CopyTo(buffer);
                ContentStream = buffer.ToArray();
            }
        }

        public Attachment GetAttachment()
        {
            // The byte array is wrapped in a new MemoryStream, so each call returns an independent
            // Attachment. ContentType and ContentDisposition must be non-null here.
            var attachment = new Attachment(new MemoryStream(ContentStream), Name)
            {
                ContentId = ContentId,
                ContentType = ContentType.GetContentType(),
                Name = Name,
                TransferEncoding = TransferEncoding,
                NameEncoding = NameEncoding
            };
            // The disposition is copied onto the Attachment's own ContentDisposition object
            // because Attachment exposes that property without a setter.
            ContentDisposition.CopyTo(attachment.ContentDisposition);
            return attachment;
        }

        public object Clone()
        {
            // ContentDisposition is cloned, but ContentType and the ContentStream byte array are
            // the same instances as in the original, so changes to either show in both objects.
            return new AttachmentDataContract
            {
                ContentId = ContentId,
                AttachmentId = AttachmentId,
                ContentDisposition = ContentDisposition == null ? null : (ContentDispositionDataContract) ContentDisposition.Clone(),
                ContentType = ContentType,                
                ContentStream = ContentStream,
                TransferEncoding = TransferEncoding,                
                Name = Name,                
                NameEncoding = NameEncoding
            };
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is not equal. Otherwise only ContentId,
        /// AttachmentId and Name are compared, never the content bytes or the content types.
        /// </summary>
        public static bool CompareInstance(AttachmentDataContract a, AttachmentDataContract b)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return a.ContentId == b.ContentId && a.AttachmentId == b.AttachmentId && a.Name == b.Name && a.AttachmentId == b.AttachmentId;
        }
    }
}
