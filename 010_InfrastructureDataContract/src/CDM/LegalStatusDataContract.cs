using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Legal status; the code is required and at most 2 characters. This type does not derive from
    /// CdmDataContractBase, so Clone copies only the three fields declared here.
    /// </summary>
    [DataContract]
    public class LegalStatusDataContract : ICloneable
    {
        /// <summary>
        /// Gets or sets the standard value.
        /// </summary>
        /// <value>
        /// The standard value.
        /// </value>
        [DataMember]
        public DataContract.Enum.StandardLegalStatus StandardValue { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(LegalStatusDataContractRes), Name = "Code"), DisplayFormat(DataFormatString = "{0:x}")]
        [Required(ErrorMessageResourceType = typeof(LegalStatusDataContractRes), ErrorMessageResourceName = "CodeRequired"),
        StringLength(2, ErrorMessageResourceType = typeof(LegalStatusDataContractRes), ErrorMessageResourceName = "CodeMaxLen")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(LegalStatusDataContractRes), Name = "Description"), DisplayFormat(DataFormatString = "{0:x}")]
        [LocalizedStringRequired, LocalizedStringLength(50)]
        public Common.StringDataContract Description { get; set; }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Description is deep-cloned when non-null so that localized text edited on the copy
            // does not change the source. StandardValue and Code are value-like and are copied
            // directly.
            var legalStatusDataContract = new LegalStatusDataContract
            {
                StandardValue = this.StandardValue,
                Code = this.Code,
                Description = this.Description != null ? (Common.StringDataContract)this.Description.Clone() : null
            };

            return legalStatusDataContract;
        }

        [DataMember]
        public Guid UniqueId { get; set; }
    }
}
