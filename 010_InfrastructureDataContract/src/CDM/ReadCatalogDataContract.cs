/*
 * Holds catalog read filters (supplier, pack size, SKU, UPC) together with paging by offset and
 * page size.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadCatalogDataContract
    {
        /// <summary>
        /// These defaults apply only to instances built with new; DataContractSerializer does not
        /// run constructors, so members missing from a message deserialize as 0.
        /// </summary>
        public ReadCatalogDataContract()
        {
            Offset = 0;
            Size = 20;
        }

        [DataMember]
        public Guid SupplierUniqueId { get; set; }

        [DataMember]
        public Guid PackSizeUniqueId { get; set; }

        [DataMember]
        public string Sku { get; set; }

        [DataMember]
        public string Upc { get; set; }

        [DataMember]
        public int Offset { get; set; }

        [DataMember]
        public int Size { get; set; }
    }
}
