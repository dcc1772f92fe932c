/*
 * Carries the name of a credit card type as a serialized data member, with its display label taken
 * from a localized resource class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{

    [DataContract]
    public class CreditCardTypeDataContract : CommerceDataContractBase
    {

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(CreditCardTypeDataContractRes), Name = "Name")]
        public String Name { get; set; }
    }
}
