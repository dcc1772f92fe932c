using System;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents certain extension methods for PrescriptionServiceBalanceOwingDataContract.
    /// </summary>
    public static class PrescriptionServiceBalanceOwingDataContractExtensions
    {
        /// <summary>
        ///     Creates an new PrescriptionServiceBalanceOwingItemDataContract with the missing Qty to achieve the total
        ///     serviceQty
        /// </summary>
        /// <param name="prescriptionServiceBalanceOwing">The current set of PrescriptionServiceBalanceOwingItemDataContract's</param>
        /// <param name="serviceQty">The total service Qty that show have been issued</param>
        public static void AutoComplete(this PrescriptionServiceBalanceOwingDataContract prescriptionServiceBalanceOwing, decimal? serviceQty)
        {
            // Nothing is done when there is no target quantity, or when there are no items to
            // extend.
            if (prescriptionServiceBalanceOwing == null || prescriptionServiceBalanceOwing.Items == null || !prescriptionServiceBalanceOwing.Items.Any() || !serviceQty.HasValue)
            {
                return;
            }

            // Example: serviceQty 10 with 7 already issued gives qtyToAdd 3.
            var qtyToAdd = serviceQty.Value - prescriptionServiceBalanceOwing.Items.TotalQtyIssued();

            //Only balance overages
            if (qtyToAdd > 0)
            {
                //Order Items Ascending
                var sortedQtyIssuedItems = prescriptionServiceBalanceOwing.Items.OrderBy(i => i.DeliveryIndex).ToList();

                //Grab the last item
                var lastQtyIssueditem = sortedQtyIssuedItems.Last();

                // A trailing item that is still empty is reused; otherwise a new item is appended
                // to carry the remainder.
                if (!lastQtyIssueditem.QtyIssuedIsNull)
                {
                    //Add a new Item
                    sortedQtyIssuedItems.Add(new PrescriptionServiceBalanceOwingItemDataContract());
                }

                //Set the parameters for the last item
                var item = sortedQtyIssuedItems.Last();
                // The item holds only the remainder, so the item total now equals serviceQty.
                item.QtyIssued = qtyToAdd;
                item.QtyIssuedIsNull = false;
                // The delivery date is today's local midnight converted to UTC.
                item.DeliveryDate = DateTime.Today.ToUniversalTime();

                //Rebalance the delivery indexes
                byte index = 0;
                // Indexes are renumbered 0, 1, 2 and so on in sorted order. The index is a byte,
                // so beyond 256 items it wraps back to 0.
                sortedQtyIssuedItems.ForEach(i =>
                {
                    i.DeliveryIndex = index;
                    index++;
                });

                // The array is replaced with the sorted list, and the change flag tells callers
                // the total moved.
                prescriptionServiceBalanceOwing.Items = sortedQtyIssuedItems.ToArray();
                prescriptionServiceBalanceOwing.TotalQtyIssuedHasChanged = true;
            }
         }

        /// <summary>
        /// Resets the unique ids to the value that prevents ECM from updating the underlying DB records
        /// </summary>
        /// <remarks>
        /// This is useful when copying PrescriptionServiceBalanceOwingDataContract objects between 
        /// Prescription and ProfessionalService objects.
        ///</remarks>
        /// <param name="prescriptionServiceBalanceOwing">The current set of PrescriptionServiceBalanceOwingItemDataContract's</param>
        public static void ResetUniqueId(this PrescriptionServiceBalanceOwingDataContract prescriptionServiceBalanceOwing)
        {
            // The header and all item ids are cleared, so the object saves as new instead of
            // updating the records it was copied from.
            if (prescriptionServiceBalanceOwing == null)
            {
                return;
            }

            prescriptionServiceBalanceOwing.UniqueId = Guid.Empty;
            if (prescriptionServiceBalanceOwing.Items != null)
            {
                prescriptionServiceBalanceOwing.Items.ForEach(i => i.ResetUniqueId());
            }
        }
    }
}
