/*
 * Bundles a work order with its task items and the AR details attached to it;
 * RxDataEntryDashboardTileDetailsDataContract holds a list of these.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class RxDataEntryWorkOrderDataContract 
    {
        [DataMember]
        public WorkOrderDataContract WorkOrder { get; set; }

        [DataMember]
        public List<TaskItemDataContract> Tasks { get; set; }

        [DataMember]
        public List<ARDetailDataContract> ARDetails { get; set; }
    }
}
