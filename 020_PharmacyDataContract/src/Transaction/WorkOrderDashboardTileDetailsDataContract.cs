/*
 * Bundles the detail data behind one work order tile: the responsible person's full patient
 * record, the work order, and lists of AR details, AR payments and scheduled transactions. None of
 * these is initialized, so any may be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class WorkOrderDashboardTileDetailsDataContract
    {
        [DataMember]
        public PatientDataContract ResponsibleFullPatient { get; set; }

        [DataMember]
        public WorkOrderDataContract WorkOrder { get; set; }

        [DataMember]
        public List<ARDetailDataContract> ARDetails { get; set; }

        [DataMember]
        public List<ARPaymentDataContract> ARPayments { get; set; }

        [DataMember]
        public List<ScheduledTransactionDataContract> ScheduledTransactions { get; set; }
    }
}
