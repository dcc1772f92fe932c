/*
 * Describes one stored file: name, type, dates, the data and thumbnail payloads, the table it is
 * attached to and its links. Members marked DataMember go over the wire, while FileDataId,
 * RetryCount and Index stay on the side that set them. Clone makes new byte arrays for the
 * payloads but shares the link list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    [UssIncluded(Name = "FileInfo")]
    public class FileInfoDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Hides the base Id with new only so it can carry DataMember; get and set forward to
        /// base.Id, so both names read and write one value.
        /// </summary>
        [DataMember]
        public new long Id
        {
            get
            {
                return base.Id;
            }

            set
            {
                base.Id = value;
            }
        }

        [DataMember]
        [UssIncluded(Name = "Name")]
        public string Name { get; set; }

        [DataMember]
        [UssIncluded(Name = "Type")]
        public FileType Type { get; set; }

        [DataMember]
        [UssIncluded(Name = "CreationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Has no DataMember, so it is dropped in serialization and the receiver sees null.
        /// </summary>
        public long? FileDataId { get; set; }

        [DataMember]
        [UssIncluded(Name = "FileData")]
        public FileDataContract FileData { get; set; }

        [DataMember]
        [UssIncluded(Name = "Thumbnail")]
        public FileDataContract Thumbnail { get; set; }

        [DataMember]
        [UssIncluded(Name = "AttachedDate")]
        public DateTime AttachedDate { get; set; }

        [DataMember]
        public FileAssociationTableReference TableReference { get; set; }

        [DataMember]
        public List<FileLinkDataContract> Links { get; set; }

        [DataMember]
        public Guid? FileDataExternalUniqueId { get; set; }

        /// <summary>
        /// Not serialized, so the receiving side sees 0 here.
        /// </summary>
        public short RetryCount { get; set; }

        public short Index { get; set; }

        [DataMember]
        public long? ReferenceId { get; set; }

        [DataMember]
        public Guid? WorkstationUniqueId { get; set; }

        /// <summary>
        /// FileData and Thumbnail go through FileDataContract.Clone and get new byte arrays; Links
        /// is the same list object, so adding or removing links on the copy also changes the
        /// source.
        /// </summary>
        public object Clone()
        {
            return new FileInfoDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Name = Name,
                Type = Type,
                CreationDate = CreationDate,
                FileDataId = FileDataId,
                FileData = FileData?.Clone() as FileDataContract,
                Thumbnail = Thumbnail?.Clone() as FileDataContract,
                AttachedDate = AttachedDate,
                TableReference = TableReference,
                Links = Links,
                FileDataExternalUniqueId = FileDataExternalUniqueId,
                RetryCount = RetryCount,
                ReferenceId = ReferenceId,
                WorkstationUniqueId = WorkstationUniqueId
            };
        }
    }
}
