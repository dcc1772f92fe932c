using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data contract regroup information about an inventory pack status to export.
    /// </summary>
    [DataContract]
    public class InventoryToExportDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Qty On Hand
        /// </summary>
        [DataMember]
        public decimal? QtyOnHand { get; set; }

        /// <summary>
        /// Min Qty Required
        /// </summary>
        [DataMember]
        public decimal? MinimumQtyRequired { get; set; }

        /// <summary>
        /// Max Qty Required
        /// </summary>
        [DataMember]
        public decimal? MaximumQtyRequired { get; set; }

        /// <summary>
        /// Upc
        /// </summary>
        [DataMember]
        public string Upc { get; set; }

        /// <summary>
        /// Previous Upc
        /// </summary>
        [DataMember]
        public string PreviousUpc { get; set; }

        /// <summary>
        /// Cost
        /// </summary>
        [DataMember]
        public decimal? Price { get; set; }

        /// <summary>
        /// UnitLevel
        /// </summary>
        [DataMember]
        public byte? PrescriptionUnitLevel { get; set; }

        /// <summary>
        /// UnitDescription
        /// </summary>
        [DataMember]
        public string UnitDescription { get; set; }

        /// <summary>
        /// Quantity
        /// </summary>
        [DataMember]
        public decimal? PackQuantity { get; set; }
    }
}
