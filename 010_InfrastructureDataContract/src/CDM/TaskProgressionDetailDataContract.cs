/*
 * One detail entry of a task progression, linked by Guid. It holds a source name, a message, a
 * free-form data string and a detail type.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class TaskProgressionDetailDataContract : DataContractBase
    {
        [DataMember]
        public string SourceName { get; set; }

        /// <summary>
        /// Only Message is Required, so it rejects null, empty and whitespace-only text; SourceName
        /// and Data may be null.
        /// </summary>
        [DataMember]
        [Required]
        public string Message { get; set; }

        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public Guid TaskProgressionUniqueId { get; set; }

        [DataMember]
        public TaskProgressionDetailType Type { get; set; }
    }
}
