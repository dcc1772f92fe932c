/*
 * Plain holder for one message: content as memory streams or a byte array, recipient name and
 * number, document name, fax cover page settings and patient identifiers, with no logic.
 */
using System.Collections.Generic;
using System.IO;

namespace Pharmacy.DataContract.Communication
{
    public class MessageItem
    {
        public List<MemoryStream> StreamFiles { get; set; }
        public byte[] File { get; set; }
        public string RecipientName { get; set; }
        public string RecipientNumber { get; set; }
        public string DocumentName { get; set; }
        public bool CustomFaxCoverPage { get; set; }
        public string FaxCoverPagePriority { get; set; }
        public string PatientName { get; set; }
        public string PatientUId { get; set; }
    }
}
