/*
 * Header for a file transfer giving name, type, checksum, thumbnail request, creation date,
 * status, QR scan flag and extension. Order fixes the wire order. Status and ScanQrCode are
 * optional; the other members must be present or deserialization fails.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.File.Enum;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileTransfertInfoDataContract
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Name { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public FileType Type { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Checksum { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public bool CreateThumbnail { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public DateTime CreationDate { get; set; }

        [DataMember(Order = 6, IsRequired = false)]
        public FileStatus Status { get; set; }

        /// <summary>
        /// A public field, not a property; DataMember serializes fields as well.
        /// </summary>
        [DataMember(Order = 7, IsRequired = false)]
        public bool ScanQrCode;

        [DataMember(Order = 8, IsRequired = true)]
        public string Extension { get; set; }
    }
}
