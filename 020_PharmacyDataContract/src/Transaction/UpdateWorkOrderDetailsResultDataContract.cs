/*
 * Result of a work order details update that reports only whether the dashboard tile changed.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class UpdateWorkOrderDetailsResultDataContract
    {
        [DataMember]
        public bool IsDashboardTileChanged { get; set; }
    }
}
