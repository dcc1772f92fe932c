/*
 * Serializable reply returning a list of Guid identifiers together with a Cancel flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ExternalProviderResponseDataContract
    {
        [DataMember]
        public List<Guid> ExternalProvider { get; set; }

        /// <summary>
        /// Travels with the list, so a reply can hold identifiers and still be cancelled.
        /// </summary>
        [DataMember]
        public bool Cancel { get; set; }
    }
}
