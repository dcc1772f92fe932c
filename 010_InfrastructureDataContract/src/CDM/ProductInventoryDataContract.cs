using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Defines the Data Contract Class for Product Inventory
    /// </summary>
    [DataContract]
    public class ProductInventoryDataContract
    {
        /// <summary>
        /// <para>
        /// 	Gets or sets if quantity of the product for the location is being managed by the inventory module.
        ///     An example of a product that is not managed: OTC (Ventolin, Cetirizine, ...).
        ///     For a non managed product, every instock query will return a positive answer.
        /// </para>
        /// </summary>
        [DataMember]
        public Boolean Managed { get; set; }

        /// <summary>
        /// Gets or sets the quantity on hand of the product for the location.
        /// </summary>
        [DataMember]
        public decimal QuantityOnHand { get; set; }

        /// <summary>
        /// Gets or sets the quantity on hand in unit level.
        /// </summary>
        [DataMember]
        public decimal QuantityOnHandInUnitLevel { get; set; }

        /// <summary>
        /// Gets or sets the quantity on order to the suppliers of the product for the location.
        /// </summary>
        [DataMember]
        public decimal QuantityOnOrder { get; set; }

        /// <summary>
        /// Gets or sets the quantity on backorder to the suppliers of the product for the location.
        /// </summary>
        [DataMember]
        public decimal QuantityOnBackorder { get; set; }

        /// <summary>
        /// Gets or sets if there is enough quantity of the product when we include the minimum quantity required.
        /// </summary>
        [DataMember]
        public Boolean IsEnoughQuantity { get; set; }

        /// <summary>
        /// Null means no minimum is set for this location.
        /// </summary>
        [DataMember]
        public decimal? MinimumQtyRequired { get; set; }

        [DataMember]
        public decimal? MaximumQtyRequired { get; set; }

        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        /// <summary>
        /// Each supplier has its own backorder date; null means no backorder is recorded for that
        /// supplier.
        /// </summary>
        [DataMember]
        public DateTime? McKessonBackorderUntil { get; set; }

        [DataMember]
        public DateTime? KohlFrischBackorderUntil { get; set; }

        [DataMember]
        public DateTime? PharmaPlusBackorderUntil { get; set; }

        /// <summary>
        /// Nullable, so a product with no supplier ranking sends null rather than zero.
        /// </summary>
        [DataMember]
        public short? SupplierPriority { get; set; }
    }
}
