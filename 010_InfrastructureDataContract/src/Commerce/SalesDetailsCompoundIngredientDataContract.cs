/*
 * One ingredient of a compound sale. It holds the service key it belongs to, the product and its
 * pack size, an optional supplier, acquisition and selling cost, quantity, a filter flag, a
 * sequence number and a card key. It has no base class.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class SalesDetailsCompoundIngredientDataContract
    {

        
        [DataMember]
        public Guid CommercePrescriptionServiceUniqueId { get; set; }
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public string ProductName { get; set; }
        [DataMember]
        public string ProductStrength { get; set; }
        [DataMember]
        public string ProductForm { get; set; }
        [DataMember]
        public string PackSize { get; set; }
        [DataMember]
        public decimal PackSizeQuantity { get; set; }
        /// <summary>
        /// Nullable, so an ingredient may carry no supplier.
        /// </summary>
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }
        [DataMember]
        public decimal AcquisitionCost { get; set; }
        [DataMember]
        public decimal SellingCost { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public bool IsFiltered { get; set; }
        [DataMember]
        public long SequenceNumber { get; set; }
        [DataMember]
        public Guid CardUniqueId { get; set; }
    }
}
