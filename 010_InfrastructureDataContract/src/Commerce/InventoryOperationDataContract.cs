/*
 * Describes an inventory operation as a short Sign and a Name. Both fields carry length limits
 * that DataAnnotations validation checks, and the limits are reported through the shared
 * validation resource message.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class InventoryOperationDataContract : CommerceDataContractBase
	{
		/// <summary>
		/// Holds at most one character. Null passes StringLength, so an absent sign is not a
		/// validation error.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(1, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.InventoryOperationDataContractRes), Name = nameof(ResourcesCommerce.InventoryOperationDataContractRes.Sign))]
		public string Sign { get; set; }

		/// <summary>
		/// Holds up to 30 characters. A longer name fails validation only when a DataAnnotations
		/// validator is run on the object.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(30, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.InventoryOperationDataContractRes), Name = nameof(ResourcesCommerce.InventoryOperationDataContractRes.Name))]
		public string Name { get; set; }
	}
}
