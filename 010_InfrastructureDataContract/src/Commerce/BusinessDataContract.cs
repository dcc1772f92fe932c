using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Business data contract
    /// </summary>
    [DataContract]
    public class BusinessDataContract : ClientDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessDataContract" /> class.
        /// </summary>
        public BusinessDataContract()
        {
            // Runs after the ClientDataContract constructor, so this replaces the Client type set
            // there. Every business therefore starts as ClientType.Business, and the base type's
            // default does not leak through.
            Type = ClientType.Business;
            // Every new business starts as Private unless it is changed later. A deserialized
            // instance bypasses this constructor and gets its value from the message instead.
            BusinessType = BusinessType.Private;
        }

        /// <summary>
        ///     Gets or sets the contact.
        /// </summary>
        /// <value>
        ///     The contact.
        /// </value>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof (ValidationRes), ErrorMessageResourceName = "Required")]
        [StringLength(50, ErrorMessageResourceType = typeof (ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof (BusinessDataContractRes), Name = "Contact")]
        public string Contact { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof (BusinessDataContractRes), Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the group unique identifier.
        /// </summary>
        /// <value>
        ///     The group unique identifier.
        /// </value>
        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof (BusinessDataContractRes), Name = "GroupUniqueId")]
        public Guid? GroupUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the type of the business.
        /// </summary>
        /// <value>
        /// The type of the business.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof (BusinessDataContractRes), Name = "BusinessType")]
        public BusinessType BusinessType { get; set; }

        /// <summary>
        /// Gets or sets the deleted time of the business.
        /// </summary>
        /// <value>
        /// The deleted time of the business.
        /// </value>
        [WebApi]
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Used as a serialization contract.")]
        public DateTime? Deleted { get; set; }
    }
}
