/*
 * Holds one row of a product search result as flattened display strings plus identifiers,
 * third-party, quantity and priority data; only members marked DataMember travel with the
 * serialized contract.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
    public class ProductSearchResultDataContract : DataContractBase
    {
		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public string GenericName { get; set; }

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
        public List<Guid> ThirdParties { get; set; }

        /// <summary>
        /// This and the next three members carry no DataMember attribute, so the data contract
        /// serializer skips them and they keep their default values after deserialization.
        /// </summary>
        public Guid? ManufacturerUniqueId { get; set; }

        public string CoverageImageUri { get; set; }

        public string CoverageImageToolTip { get; set; }

        public string QtyOnHandText { get; set; }

        [DataMember]
        public bool IsAnyQtyOnHand { get; set; }

        /// <summary>
        /// Nullable, so a missing priority stays distinct from a priority of zero.
        /// </summary>
        [DataMember]
        public short? PublicInsurerPriority { get; set; }

        [DataMember]
        public short? PrivateInsurerPriority { get; set; }

        /// <summary>
        /// Gets or sets list of Product categories associated
        /// </summary>
        [DataMember]
        public ProductCategoryDataContract[] ProductCategories { get; set; }

    }
}
