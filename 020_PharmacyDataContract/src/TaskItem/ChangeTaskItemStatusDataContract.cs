/*
 * Serializable request to move a task item to a new TaskItemStatus, with an optional completion
 * note and a flag asking for work order validation when needed.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class ChangeTaskItemStatusDataContract
    {
        /// <summary>
        /// Leaves TaskItem null, NewStatus at its enum default and the validation flag false until
        /// they are assigned.
        /// </summary>
        public ChangeTaskItemStatusDataContract()
        {

        }

        /// <summary>
        /// Sets only the item and the target status; CompletionNote stays null and
        /// InitiateWorkOrderValidationIfNeeded stays false unless set afterwards.
        /// </summary>
        public ChangeTaskItemStatusDataContract(DataContractBase taskItem, TaskItemStatus newStatus)
        {
            TaskItem = taskItem;
            NewStatus = newStatus;
        }

        [DataMember]
        public DataContractBase TaskItem { get; set; }

        [DataMember]
        public TaskItemStatus NewStatus { get; set; }

        [DataMember]
        public string CompletionNote { get; set; }

        [DataMember]
        public bool InitiateWorkOrderValidationIfNeeded { get; set; }
    }
}
