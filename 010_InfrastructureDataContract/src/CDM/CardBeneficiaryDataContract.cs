/*
 * Associates one Beneficiary enum value with a card through the card's unique id, with validation
 * messages and labels from CardBeneficiaryDataContractRes. Clone(copy) writes the two own members
 * into a given instance, then lets the base class copy its members. The parameterless Clone
 * creates a new instance and delegates to it, to satisfy ICloneable.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using System.ComponentModel.DataAnnotations;
using CardBeneficiaryDataContractRes = Infrastructure.DataContract.Resources.CDM.CardBeneficiaryDataContractRes;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CardBeneficiaryDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(CardBeneficiaryDataContractRes), ErrorMessageResourceName = "CardUniqueIdRequired")]
        public Guid CardUniqueId { get; set; }

        [DataMember]
        [StandardImportField(AttributeNameForValue = new[] { StandardImportField.StandardAttribute })]
        [EnumValueExists]
        [Display(ResourceType = typeof(CardBeneficiaryDataContractRes), Name = "Beneficiary")]
        public Beneficiary Beneficiary { get; set; }

        public void Clone(CardBeneficiaryDataContract copy)
        {
            copy.Beneficiary = Beneficiary;
            copy.CardUniqueId = CardUniqueId;
            base.Clone(copy);
        }

        /// <summary>
        /// Returns object, so callers cast the result to CardBeneficiaryDataContract.
        /// </summary>
        public object Clone()
        {
            var copy = new CardBeneficiaryDataContract();
            Clone(copy);
            return copy;
        }
    }
}
