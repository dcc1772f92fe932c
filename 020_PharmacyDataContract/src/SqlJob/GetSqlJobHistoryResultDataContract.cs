/*
 * Defines serializable shapes for returning SQL job history: a result object holding a list of
 * command-log entries, each carrying the command text, target object, timing and error details.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.SqlJob
{
    [DataContract]
    public class CommandLogDataContract
    {
        [DataMember]
        public String CommandType { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Nullable, so an entry can be sent without an end time.
        /// </summary>
        [DataMember]
        public DateTime? EndTime { get; set; }

        [DataMember]
        public Int32 ErrorNumber { get; set; }

        [DataMember]
        public String ErrorMessage { get; set; }

        [DataMember]
        public String Command { get; set; }

        [DataMember]
        public String ObjectName { get; set; }
    }

    [DataContract]
    public class GetSqlJobHistoryResultDataContract
    {
        [DataMember]
        public List<CommandLogDataContract> Results { get; set; }
    }
}
