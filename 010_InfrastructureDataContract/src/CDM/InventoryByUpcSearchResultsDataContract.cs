/*
 * Pairs an inventory record with a UPC string in one serializable search result.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class InventoryByUpcSearchResultsDataContract
    {
        [DataMember]
        public InventoryDataContract Inventory { get; set; }

        [DataMember]
        public string Upc { get; set; }
    }
}
