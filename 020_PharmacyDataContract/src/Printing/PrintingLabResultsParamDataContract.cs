using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract used for Lab Results report.
    /// </summary>
    [DataContract]
    public class PrintingLabResultsParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// List of Lab Test Unique Ids for the report.
        /// </summary>
        [DataMember]
        public List<Guid> LabTestUniqueIds { get; set; }

        /// <summary>
        /// Get or sets the start date of the report range.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Get or sets the end date of the report range.
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Get or sets the option to including the Results in the report.
        /// </summary>
        [DataMember]
        public bool IncludeResults { get; set; }

        /// <summary>
        /// Get or sets the option to including the Graph Results for a particular Lab test 
        /// in the report.
        /// </summary>
        [DataMember]
        public bool IncludeGraph { get; set; }

        /// <summary>
        /// Get or sets the option to showing the Normal range in the report.
        /// </summary>
        [DataMember]
        public bool IncludeNormalValues { get; set; }
    }
}
