using System;

namespace Pharmacy.FaxAgent.Interface
{
    /// <summary>
    /// One fax: the metadata of an outgoing job folder (faxMetadata.txt and body.txt), or a
    /// received fax, whose Body holds the document in Base64.
    /// </summary>
    public class FaxInfo
    {
        public string FaxId { get; set; }

        public string Number { get; set; }

        /// <summary>
        /// The job folder, or the mail folder of a received fax.
        /// </summary>
        public string Folder { get; set; }

        public string FileName { get; set; }

        public string SendFaxOptions { get; set; }

        public bool CustomCoverPage { get; set; }

        public string Subject { get; set; }

        public string ToName { get; set; }

        public string FromName { get; set; }

        public string Body { get; set; }

        public DateTime? SentDate { get; set; }
    }
}
