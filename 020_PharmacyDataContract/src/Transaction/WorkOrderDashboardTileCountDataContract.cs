/*
 * Carries three separate tile counts for the validation, payment and packaging dashboards as plain
 * ints; there is no total field.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class WorkOrderDashboardTileCountDataContract
    {
        [DataMember]
        public int WorkOrderValidationDashboardTileCount { get; set; }

        [DataMember]
        public int WorkOrderPaymentDashboardTileCount { get; set; }

        [DataMember]
        public int WorkOrderPackagingDashboardTileCount { get; set; }
    }
}
