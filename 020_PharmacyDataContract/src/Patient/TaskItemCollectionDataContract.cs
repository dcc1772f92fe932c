/*
 * Serializable list of task items, sent as a collection rather than as a wrapper object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [CollectionDataContract]
    public class TaskItemCollectionDataContract : List<TaskItemDataContract>
    {
    }
}
