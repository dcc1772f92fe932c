/*
 * Pairs a device with the unique id of an inventory. Only the inventory id carries import and
 * validation attributes.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Attributes;
    using Infrastructure.DataContract.Resources.CDM;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class InventoryDeviceDataContract : CdmDataContractBase
    {
        [DataMember]
        public DeviceDataContract Device { get; set; }

        /// <summary>
        /// The label and the required-message are looked up by key in
        /// InventoryDeviceDataContractRes. Guid is a value type, so an unset id arrives as
        /// Guid.Empty rather than null.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(InventoryDeviceDataContractRes), Name = "Inventory")]
        [Required(ErrorMessageResourceType = typeof(InventoryDeviceDataContractRes), ErrorMessageResourceName = "Inventory_Required")]
        [NonEmptyGuid]
        public Guid InventoryUniqueId { get; set; }
    }
}
