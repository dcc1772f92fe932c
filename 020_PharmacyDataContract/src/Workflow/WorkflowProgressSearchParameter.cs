using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Search parameters for available WorkflowProgress
    /// </summary>
    public class WorkflowProgressSearchParameter
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public WorkflowProgressSearchParameter()
        {
            // Defaults: a search asks for page 1 with up to 1000 rows. For example, page 3 covers
            // rows 2001 to 3000.
            PageSize = 1000;
            PageNumber = 1;
            // False by default, so completed workflows are not excluded unless the caller opts in.
            IgnoreCompletedWorkflow = false;
            // Null bounds leave that side of the modification-date range open. Both null means no
            // date filter.
            ModificationMinDate = null;
            ModificationMaxDate = null;
        }
        /// <summary>
        /// Search result page size
        /// </summary>
        [DataMember]
        public int PageSize { get; set; }

        /// <summary>
        /// Search result page number
        /// </summary>
        [DataMember]
        public int PageNumber { get; set; }

        /// <summary>
        /// Allow to include or excluse completed workflow
        /// </summary>
        [DataMember]
        public bool IgnoreCompletedWorkflow { get; set; }

        /// <summary>
        /// The minimum modification date
        /// </summary>
        [DataMember]
        public DateTime? ModificationMinDate { get; set; }

        /// <summary>
        /// The maximum modification date
        /// </summary>
        [DataMember]
        public DateTime? ModificationMaxDate { get; set; }

    }
}
