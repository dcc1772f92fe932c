/*
 * Serializable mirror of System.Net.Mime.ContentDisposition. The constructor snapshots its dates,
 * type, file name, inline flag, size and parameters, CopyTo writes them back onto an existing
 * ContentDisposition, and Clone makes an independent copy. AttachmentDataContract uses it in both
 * directions when converting attachments.
 */
using System;
using System.Net.Mime;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [DataContract]
    public class ContentDispositionDataContract : ICloneable
    {
        [DataMember]
        public DateTime CreationDate { get;  set; }

        [DataMember]
        public string DispositionType { get;  set; }

        [DataMember]
        public string FileName { get;  set; }

        [DataMember]
        public bool Inline { get;  set; }

        [DataMember]
        public DateTime ModificationDate { get;  set; }

        [DataMember]
        public CollectionDataContract Parameters { get;  set; }

        [DataMember]
        public DateTime ReadDate { get;  set; }

        [DataMember]
        public long Size { get;  set; }

        /// <summary>
        /// Leaves Parameters null, so CopyTo throws until Parameters is assigned.
        /// </summary>
        public ContentDispositionDataContract()
        {
        }

        public ContentDispositionDataContract(ContentDisposition contentDisposition)
        {
            CreationDate = contentDisposition.CreationDate;
            DispositionType = contentDisposition.DispositionType;
            FileName = contentDisposition.FileName;
            Inline = contentDisposition.Inline;
            ModificationDate = contentDisposition.ModificationDate;
            // Parameters is copied into a new dictionary, so later changes to the source
            // disposition do not reach this contract.
            Parameters = new CollectionDataContract(contentDisposition.Parameters);
            ReadDate = contentDisposition.ReadDate;
            Size = contentDisposition.Size;
        }

        public void CopyTo(ContentDisposition contentDisposition)
        {
            // Scalar properties are assigned before the parameters are merged, so any parameter
            // entry overwrites a same-named value already in the target's Parameters.
            contentDisposition.CreationDate = CreationDate;
            contentDisposition.DispositionType = DispositionType;                        
            contentDisposition.FileName = FileName;
            contentDisposition.Inline = Inline;
            contentDisposition.ModificationDate = ModificationDate;
            contentDisposition.ReadDate = ReadDate;            
            contentDisposition.Size = Size;
            // Entries whose values the target rejects with FormatException are skipped inside
            // CollectionDataContract.CopyTo rather than aborting the copy.
            Parameters.CopyTo(contentDisposition.Parameters);                        
        }
        /// <summary>
        /// Strings and dates are copied by value and Parameters is cloned, so the copy shares no
        /// mutable state with the original.
        /// </summary>
        public object Clone()
        {
            return new ContentDispositionDataContract
            {
                CreationDate = CreationDate,
                DispositionType = DispositionType,                                
                FileName = FileName,
                Inline = Inline,
                ModificationDate = ModificationDate,                
                ReadDate = ReadDate,                
                Size = Size,
                Parameters = Parameters == null ? null : (CollectionDataContract)Parameters.Clone()
            };
        }
    }
}
