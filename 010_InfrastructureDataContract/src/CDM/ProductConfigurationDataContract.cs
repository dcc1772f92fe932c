using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Represent a configuration of a product available a the site level
    /// </summary>
    [DataContract]
    public class ProductConfigurationDataContract : CdmDataContractBase, ICloneable
	{
        #region Datamembers
		
        /// <summary>
        /// Gets the product unique id.
        /// </summary> 
        [DataMember]
        [StandardImportField(Aliases = new[] { "Product" }, AttributeNameForValue = new[] {"UniqueId"})]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Gets the public insurer priority.
        /// </summary> 
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "PublicInsurerPriority")]
        [Range(0, 99, ErrorMessageResourceType = typeof(ProductDataContractRes), ErrorMessageResourceName = "PriorityOutOfRange")]
        public short? PublicInsurerPriority { get; set; }

        /// <summary>
        /// Gets the private insurer priority.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "PrivateInsurerPriority")]
        [Range(0, 99, ErrorMessageResourceType = typeof(ProductDataContractRes), ErrorMessageResourceName = "PriorityOutOfRange")]
        public short? PrivateInsurerPriority { get; set; }
        #endregion
        #region Cloning
        /// <summary>
        /// Perform a deep Copy of the object.
        /// </summary>
        /// <returns>Copy of the object</returns> 
        public object Clone()
        {
            // Base Clone runs first so the three members set after it always take this instance's
            // values, even if the base copy touches them.
            var obj = new ProductConfigurationDataContract();

            Clone(obj);

            // Guid and nullable short are value types, so plain assignment already gives an
            // independent copy.
            obj.ProductUniqueId = this.ProductUniqueId;
            // Both priorities must stay in 0 to 99 when set; null means no priority and passes
            // Range.
            obj.PublicInsurerPriority = this.PublicInsurerPriority;
            obj.PrivateInsurerPriority = this.PrivateInsurerPriority;

            return obj;
        }
#endregion
	}
}
