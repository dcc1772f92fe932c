/*
 * Links an invoice to a delivery address, with an optional note and a timestamp, for one shipment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce {
    [DataContract]
    public class ShipmentDataContract : CommerceDataContractBase {
        /// <summary>
        /// Required only rejects null, and a Guid is never null, so Guid.Empty passes this check.
        /// The same holds for AddressUniqueId.
        /// </summary>
        [Attributes.WebApi]
        [DataMember()]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(ShipmentDataContractRes), Name = "InvoiceUniqueId")]
        public Guid InvoiceUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(ShipmentDataContractRes), Name = "AddressUniqueId")]
        public Guid AddressUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(ShipmentDataContractRes), Name = "Note")]
        public string Note { get; set; }

        /// <summary>
        /// Overrides the base Timestamp so that it is serialized, exposed to the web API and
        /// labelled. Note that the display key is TimeStamp, with a capital S.
        /// </summary>
        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(ShipmentDataContractRes), Name = "TimeStamp")]
        public override DateTime Timestamp { get; set; }

    }
}
