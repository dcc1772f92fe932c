/*
 * Carries one task shown on an Rx data entry dashboard tile: its identifier, type and status, and
 * the note recorded on completion, if any.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class RxDataEntryDashboardTileTaskDataContract 
    {
        [DataMember]
        public Guid TaskItemUniqueId { get; set; }

        [DataMember]
        public TaskItemType Type { get; set; }

        [DataMember]
        public TaskItemStatus Status { get; set; }

        [DataMember]
        public string CompletionNote { get; set; }
    }
}
