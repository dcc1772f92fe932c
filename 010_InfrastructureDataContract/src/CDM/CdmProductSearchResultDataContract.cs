/*
 * One row of a CDM product search result, with display fields such as name, strength, form,
 * identifier and manufacturer, plus flags for active status and whether any quantity is on hand.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmProductSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public bool Active { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Strength { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductIdentifierTypeName { get; set; }

        [DataMember]
        public string Manufacturer { get; set; }

        [DataMember]
        public bool IsAnyQtyOnHand { get; set; }

        /// <summary>
        /// Nullable, so a result can carry no priority at all, which is distinct from a priority of
        /// zero.
        /// </summary>
        [DataMember]
        public Int16? Priority { get; set; }
    }
}
