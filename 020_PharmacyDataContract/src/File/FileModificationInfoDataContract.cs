/*
 * Header for a file update giving the checksum, the target file guid and the thumbnail flag;
 * IsRequired makes deserialization fail if any of them is missing.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class FileModificationInfoDataContract
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Checksum { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public Guid? FileGuid { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public bool IsThumbnail { get; set; }
    }
}
