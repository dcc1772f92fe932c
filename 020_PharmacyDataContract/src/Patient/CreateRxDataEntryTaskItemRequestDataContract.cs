/*
 * Request wrapping a single task item for creating an Rx data entry task.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class CreateRxDataEntryTaskItemRequestDataContract
    {
        [DataMember]
        public TaskItemDataContract TaskItem { get; set; }
    }
}
