/*
 * Holds one text in several languages as a dictionary of strings keyed by string, serialized as a
 * single data member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Validator;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// A string which can hold multiple lanfguages
    /// </summary>
    [DataContract]
    [KeyLess]
    public class InternationalStringDataContract : CommerceDataContractBase
    {

        /// <summary>
        /// Each key can appear only once, as a dictionary requires, so there is one entry per key.
        /// </summary>
        [DataMember]
        [WebApi]
        public Dictionary<string, string> Languages { get; set; }
    }
}
