/*
 * Search criteria for task progressions built on the shared base. Types, statuses and report
 * sections are arrays, where the find criteria use a single Type.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class TaskProgressionSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// long?, matching the find criteria but not the int TenantId on
        /// TaskProgressionDataContract.
        /// </summary>
        [DataMember]
        public long? TenantId { get; set; }

        [DataMember]
        public TaskProgressionType[] Types { get; set; }

        [DataMember]
        public TaskProgressionStatus[] Statuses { get; set; }

        [DataMember]
        public TaskProgressionReportSection[] ReportSections { get; set; }

        /// <summary>
        /// An array of user Guids; a null array and an empty array are distinct values when sent.
        /// </summary>
        [DataMember]
        public Guid[] CreationUsersAuthorizedToSeeOnly { get; set; }
    }
}
