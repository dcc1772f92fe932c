/*
 * Stores a file payload linked to a task progression by Guid. The content bytes, file name and
 * content type are all marked Required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class TaskProgressionDataDataContract : DataContractBase
    {
        [DataMember]
        public Guid TaskProgressionUniqueId { get; set; }

        /// <summary>
        /// Required on an array rejects only null; an empty byte array passes.
        /// </summary>
        [DataMember]
        [Required]
        public byte[] Data { get; set; }

        [DataMember]
        [Required]
        public string FileName { get; set; }

        [DataMember]
        [Required]
        public string ContentType { get; set; }
    }
}
