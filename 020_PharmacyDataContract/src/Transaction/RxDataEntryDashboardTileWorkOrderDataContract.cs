/*
 * Carries one work order under a dashboard tile; the tile helpers take the earliest non-null
 * DueDate as the tile's due date, count the order as blocked when Blocked is set, and skip it for
 * tasks when Tasks is null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class RxDataEntryDashboardTileWorkOrderDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public long WorkOrderNum { get; set; }

        [DataMember]
        public WorkOrderSource Source { get; set; }

        [DataMember]
        public DateTime? DueDate { get; set; }

        [DataMember]
        public DateTime? Blocked { get; set; }

        [DataMember]
        public List<RxDataEntryDashboardTileTaskDataContract> Tasks { get; set; }
    }
}
