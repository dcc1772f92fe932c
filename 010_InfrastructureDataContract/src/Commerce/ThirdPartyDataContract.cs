/*
 * Holds a third party's name as a multilingual string, so one party can carry its name in several
 * languages.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Validator;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Third party information.
    /// </summary>
    [DataContract]
    public class ThirdPartyDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Null when no name is set; otherwise each language's text is an entry in the nested
        /// dictionary.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ThirdPartyDataContractRes), Name = "Name")]
        public InternationalStringDataContract Name { get; set; }

    }
}
