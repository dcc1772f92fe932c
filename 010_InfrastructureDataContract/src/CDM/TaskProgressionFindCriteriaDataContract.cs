/*
 * Find filter for task progressions. Every member is nullable or an array, so any criterion left
 * unset stays null.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class TaskProgressionFindCriteriaDataContract
    {
        [DataMember]
        public long? TenantId { get; set; }

        [DataMember]
        public TaskProgressionType? Type { get; set; }

        [DataMember]
        public TaskProgressionStatus[] Statuses { get; set; }
        
        /// <summary>
        /// A single upper bound on the creation date; there is no matching lower bound.
        /// </summary>
        [DataMember]
        public DateTime? CreationBefore { get; set; }

        [DataMember]
        public TaskProgressionReportSection[] ReportSections { get; set; }
    }
}
