/*
 * Records the state of one task progression. It holds a type, status and description, overall and
 * step percentages, UTC start and end times, error and retry counts, attached data, creator
 * details, and scheduling and expiry dates.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class TaskProgressionDataContract : DataContractBase
    {
        /// <summary>
        /// An int here, while the find and search criteria carry TenantId as long?.
        /// </summary>
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public TaskProgressionType Type { get; set; }

        [DataMember]
        [Required]
        public string Description { get; set; }

        [DataMember]
        public StringDataContract StepDescription { get; set; }

        /// <summary>
        /// Stored as a byte, so the value ranges from 0 to 255; StepPercentageCompleted uses the
        /// same type.
        /// </summary>
        [DataMember]
        public byte TotalPercentageCompleted { get; set; }

        [DataMember]
        public byte StepPercentageCompleted { get; set; }

        /// <summary>
        /// UtcDateValidator is on StartedAt and EndedAt only; CreationDate, ExecuteAt and
        /// ExpirationDate do not carry it.
        /// </summary>
        [DataMember]
        [Validator.UtcDateValidator]
        public DateTime StartedAt { get; set; }

        [DataMember]
        [Validator.UtcDateValidator]
        public DateTime? EndedAt { get; set; }

        [DataMember]
        public TaskProgressionStatus Status { get; set; }

        [DataMember]
        public TaskProgressionReportSection? ReportSection { get; set; }

        [DataMember]
        public int ErrorCount { get; set; }

        /// <summary>
        /// Typed as an array of the base class. DataContractSerializer serializes derived instances
        /// in it only when they are registered as known types.
        /// </summary>
        [DataMember]
        public DataContractBase[] Data { get; set; }

        [DataMember]
        public Guid CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public DateTime? ExecuteAt { get; set; }

        /// <summary>
        /// A byte, so an unchecked increment past 255 wraps to 0.
        /// </summary>
        [DataMember]
        public byte RetryCount { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string Criteria { get; set; }

        [DataMember]
        public DateTime? ExpirationDate { get; set; }

        [DataMember]
        public string OutputContentType { get; set; }
    }
}
