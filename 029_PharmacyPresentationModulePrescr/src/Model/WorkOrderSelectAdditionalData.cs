/*
 * Carries a list of work order data contracts as additional selection data.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Module.Prescription.Model
{
    public class WorkOrderSelectAdditionalData
    {
        public List<WorkOrderDataContract> WorkOrders { get; set; }
    }
}
