/*
 * Holds an inventory pack as flat values: product and pack details as plain strings, quantities
 * and prices as nullable decimals, and two enums for the min-max calculation and the prescription
 * unit level. The class only carries data, and no member derives DollarValue or PriceByUnit from
 * the other properties.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class InventoryPackDataContract
    {
        [DataMember]
        public string Din { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductGenericName { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public decimal? QtyPackSize { get; set; }

        [DataMember]
        public string PackUnit { get; set; }

        [DataMember]
        public string Supplier { get; set; }

        [DataMember]
        public decimal? PriceByUnit { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public decimal? QtyOnHand { get; set; }

        [DataMember]
        public string PackDescription { get; set; }

        [DataMember]
        public string Upc { get; set; }

        [DataMember]
        public decimal? DollarValue { get; set; }

        /// <summary>
        /// The two enum properties are the only non-nullable value types here, so an unset one
        /// serializes as the enum's default value.
        /// </summary>
        [DataMember]
        public MinMaxCalculationType MinMaxCalculationType { get; set; }

        [DataMember]
        public PackSizeLevel PrescriptionUnitLevel { get; set; }
    }
}
