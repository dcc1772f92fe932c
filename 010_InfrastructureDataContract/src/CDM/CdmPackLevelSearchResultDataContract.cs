/*
 * One row of a pack-level product search: the product's unique id and identifier, the pack, its
 * UPC, localized names, strength, form, manufacturer and a current price. Members are independent
 * properties and the class does no lookup or validation, so any reference member may be null.
 */
using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;
namespace Infrastructure.DataContract.CDM
{
    public class CdmPackLevelSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public Guid ProductUniqueId { get; set; }
        [DataMember]
        public string ProductIdentifier { get; set; }
        [DataMember]
        public PackDataContract PackData { get; set; }
        [DataMember]
        public string Upc { get; set; }
        [DataMember]
        public StringDataContract ProductName { get; set; }
        [DataMember]
        public StringDataContract GenericName { get; set; }
        [DataMember]
        public StringDataContract ProductStrength { get; set; }
        [DataMember]
        public FormDataContract ProductForm { get; set; }
        [DataMember]
        public ManufacturerDataContract Manufacturer { get; set; }
        [DataMember]
        public PriceDataContract CurrentAacPrice { get; set; } 
    }
}
