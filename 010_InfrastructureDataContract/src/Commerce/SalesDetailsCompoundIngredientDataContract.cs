using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// One ingredient of a compound sale, with its cost and supplier.
    /// </summary>
    [DataContract]
    public class SalesDetailsCompoundIngredientDataContract
    {

        
        public Guid CommercePrescriptionServiceUniqueId { get; set; }
        public string ProductIdentifier { get; set; }
        public string ProductName { get; set; }
        public string ProductStrength { get; set; }
        public string ProductForm { get; set; }
        public string PackSize { get; set; }
        /// <summary>
        /// The numeric pack size, which goes with the text pack size above.
        /// </summary>
        public decimal PackSizeQuantity { get; set; }
        /// <summary>
        /// Null when no supplier is recorded.
        /// </summary>
        public Guid? SupplierUniqueId { get; set; }
        public decimal AcquisitionCost { get; set; }
        public decimal SellingCost { get; set; }
        public decimal Quantity { get; set; }
        public bool IsFiltered { get; set; }
        public long SequenceNumber { get; set; }
        public Guid CardUniqueId { get; set; }
    }
}
