/*
 * Holds a serializable copy of a System.Net.Mail AlternateView and turns it back into one. The
 * public constructor snapshots a live view: it copies the content bytes into a new MemoryStream
 * and wraps each linked resource in a LinkedResourceDataContract. GetAlternateView builds a fresh
 * AlternateView from these fields and converts the linked resources back. Clone copies the
 * contract, deep-copying the content type and the linked resources.
 */
namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [DataContract]
    public class AlternateViewDataContract : ICloneable
    {
        /// <summary>
        /// XmlSerializer leaves this out, but DataContractSerializer still writes it as a data
        /// member.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Uri BaseUri { get; set; }

        [DataMember]
        public string ContentId { get; set; }

        [DataMember]
        public Stream ContentStream { get; set; }

        [DataMember]
        public ContentTypeDataContract ContentType { get; set; }

        [DataMember]
        public TransferEncoding TransferEncoding { get; set; }

        [DataMember]
        public List<LinkedResourceDataContract> LinkedResources = new List<LinkedResourceDataContract>();

        /// <summary>
        /// Parameterless constructor used by the object initializer in Clone.
        /// </summary>
        protected AlternateViewDataContract() { }

        public AlternateViewDataContract(AlternateView alternativeView)
        {
            this.BaseUri = alternativeView.BaseUri;
            this.ContentId = alternativeView.ContentId;
            this.ContentType = new ContentTypeDataContract(alternativeView.ContentType);
            this.TransferEncoding = alternativeView.TransferEncoding;

            // Only the bytes are kept, so the contract never holds the view's own stream. A view
            // with no stream leaves ContentStream null.
            if (alternativeView.ContentStream != null)
            {
                var contentBytes = new byte[alternativeView.ContentStream.Length];
                alternativeView.ContentStream.Read(contentBytes, 0, contentBytes.Length);
                this.ContentStream = new MemoryStream(contentBytes);
            }

            foreach (LinkedResource strongDataContract in alternativeView.LinkedResources)
            {
                this.LinkedResources.Add(new LinkedResourceDataContract(strongDataContract));
            }
        }

        public AlternateView GetAlternateView()
        {
            // The new view wraps this contract's ContentStream itself, not a copy of it.
            var strongAlternateView = new AlternateView(this.ContentStream)
            {
                BaseUri = this.BaseUri,
                ContentId = this.ContentId,
                ContentType = this.ContentType.GetContentType(),
                TransferEncoding = this.TransferEncoding,
            };

            foreach (LinkedResourceDataContract alternateViewDataContract in this.LinkedResources)
            {
                strongAlternateView.LinkedResources.Add(alternateViewDataContract.GetLinkedResource());
            }

            return strongAlternateView;
        }

        public object Clone()
        {
            // Content type and linked resources are cloned, but both objects hold the same
            // ContentStream instance. Reading through one of them therefore moves the position the
            // other sees.
            return new AlternateViewDataContract
            {
                BaseUri = this.BaseUri,
                ContentId = this.ContentId,
                ContentStream = this.ContentStream,
                ContentType = this.ContentType == null ? null : (ContentTypeDataContract)this.ContentType.Clone(),
                LinkedResources = GetClonedList(this.LinkedResources),
                TransferEncoding = this.TransferEncoding
            };
        }

        /// <summary>
        /// Returns null for a null list; otherwise returns a new list holding each item's Clone
        /// result cast back to T.
        /// </summary>
        private static List<T> GetClonedList<T>(IEnumerable<T> originalList) where T : ICloneable
        {
            return originalList == null ? null : originalList.Select(itemList => (T)itemList.Clone()).ToList();
        }
    }
}
