/*
 * List entry wrapping an existing work order. Its description comes from the order's DisplayText,
 * and it counts as blocked whenever the order's Blocked value is set.
 */
using Pharmacy.DataContract.Transaction;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class OpenWorkOrderViewModel : OpenWorkOrderBaseViewModel
    {
        #region Fields

        private readonly WorkOrderDataContract _workOrder;

        #endregion

        #region Ctors

        public OpenWorkOrderViewModel(WorkOrderDataContract workOrder)
        {
            _workOrder = workOrder;
        }

        #endregion

        #region Properties

        public WorkOrderDataContract WorkOrder => _workOrder;
        /// <summary>
        /// These members read the wrapped order on each access, so the order passed to the
        /// constructor must not be null.
        /// </summary>
        public Guid WorkOrderUniqueId => _workOrder.UniqueId;

        public override string Description
        {
            get { return _workOrder.DisplayText(); }
        }

        public override bool IsBlocked => _workOrder.Blocked != null;

        #endregion
    }
}
