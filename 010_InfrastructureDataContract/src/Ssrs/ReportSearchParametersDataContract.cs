/*
 * Extends the shared search criteria with three serialized filters: an optional task progression
 * report section, an optional task progression type, and an array of creation user ids.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;

namespace Infrastructure.DataContract.Ssrs
{
    [DataContract]
    public class ReportSearchParametersDataContract : SearchCriteriaDataContract
    {
        #region Properties

        [DataMember]
        public TaskProgressionReportSection? ReportSection { get; set; }

        [DataMember]
        public TaskProgressionType? TaskProgressionType { get; set; }

        [DataMember]
        public Guid[] CreationUsersAuthorizedToSeeOnly { get; set; }

        #endregion
    }
}
