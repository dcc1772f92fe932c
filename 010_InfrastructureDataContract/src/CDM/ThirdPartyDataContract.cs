using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Third party data contract
    /// </summary>
    [DataContract]
    public class ThirdPartyDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(IsRequired = true)]
        [LocalizedStringRequired]
        [Display(ResourceType = typeof(ThirdPartyDataContractRes), Name = nameof(ThirdPartyDataContractRes.Name))]
        [LocalizedStringLength(50)]
        [StandardImportField]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        [DataMember]
        [Display(ResourceType = typeof(ThirdPartyDataContractRes), Name = nameof(ThirdPartyDataContractRes.Code))]
        [StringLength(10, ErrorMessageResourceType = typeof(ThirdPartyDataContractRes), ErrorMessageResourceName = nameof(ThirdPartyDataContractRes.CodeMaximumLength))]
        [StandardImportField]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the phone number.
        /// </summary>
        /// <value>
        /// The phone number.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(ThirdPartyDataContractRes), Name = nameof(ThirdPartyDataContractRes.PhoneNumber))]
        [StringLength(25, ErrorMessageResourceType = typeof(ThirdPartyDataContractRes), ErrorMessageResourceName = nameof(ThirdPartyDataContractRes.PhoneMaximumLength))]
        [StandardImportField]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        [DataMember]
        [StandardImportField]
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the insurance code.
        /// </summary>
        /// <value>
        /// The insurance code.
        /// </value>
        [DataMember]
        [StandardImportField]
        public StandardThirdParty? StandardThirdParty { get; set; }

        /// <summary>
        /// Gets or sets the insurance type.
        /// </summary>
        /// <value>
        /// The insurance type.
        /// </value>
        [DataMember]
        [StandardImportField(Aliases = new[] { "Type" })]
        public StandardThirdPartyType? StandardThirdPartyType { get; set; }

        /// <summary>
        /// This member has Display but no StandardImportField, unlike the other payer fields, so
        /// the standard import leaves it alone.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ThirdPartyDataContractRes), Name = nameof(ThirdPartyDataContractRes.AdjudicatorConfiguration))]
        public AdjudicatorConfigurationDataContract AdjudicatorConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the DeactivationDate.
        /// </summary>
        /// <value>The deactivation date.</value>
        [DataMember]
        [StandardImportField]
        public DateTime? DeactivationDate { get; set; }

        /// <summary>
        /// Gets or sets if the supplier is in a public 3rd party group.
        /// </summary>
        /// <value>The PublicThirdParty.</value>
        [DataMember]
        [StandardImportField]
        public bool PublicThirdParty { get; set; }

        /// <summary>
        /// The copy logic lives in a protected method so that derived contracts can make their own
        /// instance in an overridden Clone and still fill in these base fields. Name and
        /// AdjudicatorConfiguration are cloned, or left null when they are null. Every other member
        /// is copied as its value.
        /// </summary>
        protected void CopyToThirdPartyDataContract(ThirdPartyDataContract thirdPartyDataContract)
        {
            thirdPartyDataContract.UniqueId = UniqueId;
            thirdPartyDataContract.Name = Name != null ? (StringDataContract)Name.Clone() : null;
            thirdPartyDataContract.Code = Code;
            thirdPartyDataContract.PhoneNumber = PhoneNumber;
            thirdPartyDataContract.Comments = Comments;
            thirdPartyDataContract.StandardThirdParty = StandardThirdParty;
            thirdPartyDataContract.StandardThirdPartyType = StandardThirdPartyType;
            thirdPartyDataContract.Deleted = Deleted;
            thirdPartyDataContract.PublicThirdParty = PublicThirdParty;
            thirdPartyDataContract.DeactivationDate = DeactivationDate;
            thirdPartyDataContract.AdjudicatorConfiguration = AdjudicatorConfiguration != null ? (AdjudicatorConfigurationDataContract)AdjudicatorConfiguration.Clone() : null;

            // This call runs after the explicit assignments, so what it writes for members held by
            // the base class is what the copy finally holds.
            this.Clone(thirdPartyDataContract);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public virtual object Clone()
        {
            // A derived contract that overrides Clone should create its own type here and pass it
            // to CopyToThirdPartyDataContract. Otherwise its copy comes back as a plain
            // ThirdPartyDataContract.
            var result = new ThirdPartyDataContract();

            this.CopyToThirdPartyDataContract(result);

            return result;
        }
    }
}
