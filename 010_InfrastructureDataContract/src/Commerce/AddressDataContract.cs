using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Address DataContract.
    /// </summary>
    [DataContract]
    public class AddressDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        [WebApi]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Used as a serialization contract.")]
        [DataMember]
        public string Label { get; set; }

        /// <summary>
        /// Gets or sets the line1.
        /// </summary>
        /// <value>
        /// The line1.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(300, ErrorMessageResourceType = typeof (ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof (AddressDataContractRes), Name = "Line1")]
        public string Line1 { get; set; }

        /// <summary>
        /// Gets or sets the line2.
        /// </summary>
        /// <value>
        /// The line2.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(100, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(AddressDataContractRes), Name = "Line2")]
        public string Line2 { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(AddressDataContractRes), Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>
        /// The postal code.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(7, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(AddressDataContractRes), Name = "PostalCode")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the province.
        /// </summary>
        /// <value>
        /// The province.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(30, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(AddressDataContractRes), Name = "Province")]
        public string Province { get; set; }

        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        /// <value>
        /// The country.
        /// </value>
        [WebApi]
        [DataMember]
        [StringLength(50, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(AddressDataContractRes), Name = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        /// <value>
        /// The note.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof (AddressDataContractRes), Name = "Note")]
        public string Note { get; set; }
    }
}
