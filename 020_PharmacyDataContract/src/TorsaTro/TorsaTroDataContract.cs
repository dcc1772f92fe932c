/*
 * Request and response contracts for TorsaTro documents, built on TorsaTroBaseRequestDataContract
 * and TorsaTroResponseBase. Files are fetched in two steps. A request with a file OID returns a
 * FileToken and the file's infos, then a request carrying that token returns the file bytes. The
 * file request and response use message contracts with body members, while the other types use
 * data members. Document files can be turned into FileInfoDataContract objects for the rest of the
 * program.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.TorsaTro.Enum;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetRequestDataContract : TorsaTroBaseRequestDataContract
    {
        /// <summary>
        /// id of TorsaTro request
        /// </summary>
        [DataMember]
        public long RequestId { get; set; }
    }

    [DataContract]
    public class TorsaTroGetRequestResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public TorsaTroNewRequestRefillDataContract Request { get; set; }
    }

    [DataContract]
    public class TorsaTroPreviewDocumentDataContract : DataContractBase
    {
        [DataMember]
        public TorsaTroDocumentDataContract Document { get; set; }
        /// <summary>
        /// A callback held by the preview next to the document being shown.
        /// </summary>
        [DataMember]
        public Action LoadPendingRequest { get; set; }
    }

    [DataContract]
    public class TorsaTroDocumentFileDataContract : DataContractBase
    {
        [DataMember]
        public short Index { get; set; }

        [DataMember]
        public string Oid { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public TorsaTroDocumentFileInfosDataContract FileInfos { get; set; }

        /// <summary>
        /// FileInfos must be set, since its Format is read. A Pdf format maps to FileType.Document
        /// and every other format to FileType.Image. The given bytes are wrapped as they are,
        /// together with the file name and index.
        /// </summary>
        public FileInfoDataContract ToFileInfoDataContract(byte[] data)
        {
            return new FileInfoDataContract
            {
                Name = FileName,
                Type = FileInfos.Format == TorsaTroFileStoreFormatCode.Pdf ? FileType.Document : FileType.Image,
                FileData = new FileDataContract { Data = data },
                Index = Index
            };
        }
    }

    [DataContract]
    public class TorsaTroDocumentFileInfosDataContract
    {
        [DataMember]
        public string Checksum { get; set; }

        [DataMember]
        public long FileSize { get; set; }

        [DataMember]
        public TorsaTroFileStoreFormatCode Format { get; set; }
    }

    [DataContract]
    public class TorsaTroGetFileTokenByFileOIDRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public string FileOID { get; set; }
    }

    /// <summary>
    /// Marked as a message contract, so FileToken travels as a message body member rather than a
    /// data member.
    /// </summary>
    [MessageContract]
    public class TorsaTroGetDocumentFileRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [MessageBodyMember]
        public string FileToken { get; set; }
    }

    [DataContract]
    public class TorsaTroGetFileTokenByFileOIDResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public string FileToken { get; set; }

        [DataMember]
        public TorsaTroDocumentFileInfosDataContract FileInfo { get; set; }
    }

    /// <summary>
    /// Carries the file bytes as a message body member.
    /// </summary>
    [MessageContract]
    public class TorsaTroGetDocumentFileResponseDataContract : TorsaTroResponseBase
    {
        [MessageBodyMember]
        public byte[] FileData { get; set; }
    }

    [DataContract]
    public class TorsaTroUpdateDocumentRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public string DocumentOID { get; set; }

        /// <summary>
        /// The state the document should move to, sent together with a comment.
        /// </summary>
        [DataMember]
        public TorsaTroDocumentState NewState { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }

    [DataContract]
    public class TorsaTroListDocumentRequestDataContract : TorsaTroBaseRequestDataContract
    {
        /// <summary>
        /// Nullable, so a request can leave the patient unset.
        /// </summary>
        [DataMember]
        public Guid? PatientUniqueId { get; set; }
    }

    /// <summary>
    /// Adds no members; it carries only what the base request defines.
    /// </summary>
    [DataContract]
    public class TorsaTroListDocumentCountRequestDataContract : TorsaTroBaseRequestDataContract
    {
    }


}
