using System.Runtime.Serialization;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using System;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// Task payload carrying a report image to upload. Only members marked DataMember are
    /// serialized.
    /// </summary>
    [DataContract]
    public class UploadPatPharmacyLinkReportContentDataContract : DataContractBase, IPharmacyLinkTask
    {
        /// <summary>
        /// Not a DataMember, so it is not serialized and always reports the upload task type.
        /// </summary>
        public TaskProgressionType TaskProgressionType => TaskProgressionType.PharmacyLinkUploadReportTask;

        [DataMember]
        public Guid PatStoreLinkGuid { get; set; }

        [DataMember]
        public Guid UserAccountGuid { get; set; }

        /// <summary>
        /// The Report Content (ie Image Of the Sign Canvas in Jpeg format)
        /// </summary>
        [DataMember]
        public byte[] Content { get; set; }

        /// <summary>
        /// The Mime type of the Report Content like image/jpeg
        /// </summary>
        [DataMember]
        public string ContentMimeType { get; set; }

        /// <summary>
        /// This is the id of the Inbound RxTransfer or RxDenial Request. 
        /// This allow to query more often this request.
        /// </summary>
        [DataMember]
        public Guid PharmacyLinkRequestId { get; set; }
    }
}
