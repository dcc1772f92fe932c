/*
 * Holds state for a group: automatic selection, whether a batch workflow is running, which
 * groupings are open, and whether the progress bar is complete along with a count of incomplete
 * items.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class GroupStateDataContract : DataContractBase
    {
        [DataMember]
        public bool IsAutomaticSelection { get; set; }

        [DataMember]
        public bool IsExecutingBatchWorkflow { get; set; }

        [DataMember]
        public GroupingOpenStateDataContract GroupingOpenState { get; set; }

        [DataMember]
        public bool IsProgressBarCompleted { get; set; }

        [DataMember]
        public int ProgressBarIncompletedCount { get; set; }
    }
}
