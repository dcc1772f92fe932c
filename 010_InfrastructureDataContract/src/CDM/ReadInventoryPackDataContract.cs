/*
 * Carries the filters and options for an inventory pack read: product, legal status, class,
 * manufacturer and supplier filters, on-hand inclusion switches, price type, ordering, language
 * and min/max calculation types.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using System;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadInventoryPackDataContract
    {
        [DataMember]
        public bool IncludeOnlyActiveProduct { get; set; }

        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// Legal statuses are passed as short values rather than as an enum type.
        /// </summary>
        [DataMember]
        public short[] LegalStatusesFilter { get; set; }

        [DataMember]
        public Guid[] Products { get; set; }

        [DataMember]
        public string[] AhfsClassesValues { get; set; }

        /// <summary>
        /// The four on-hand switches together cover every state of an on-hand quantity: below zero,
        /// exactly zero, above zero, and no value at all; a quantity of -2, for example, is the
        /// negative case.
        /// </summary>
        [DataMember]
        public bool IncludeNegativeOnHand { get; set; }

        [DataMember]
        public bool IncludeZeroOnHand { get; set; }

        [DataMember]
        public bool IncludePositiveOnHand { get; set; }

        [DataMember]
        public bool IncludeNullOnHand { get; set; }

        /// <summary>
        /// Null when no manufacturer filter is given; SupplierUniqueId works the same way.
        /// </summary>
        [DataMember]
        public Guid? ManufacturerUniqueId { get; set; }

        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        public PriceType PriceType { get; set; }

        [DataMember]
        public InventoryReportOrderBy OrderBy { get; set; }

        [DataMember]
        public MinMaxCalculationType[] MinMaxCalculationTypes { get; set; }
    }
}
