using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for printing authorization code request for specific product
    /// </summary>
    [DataContract]
    public class PrintAuthorizationCodeRequestForSpecificProductParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the prescriber unique identifier.
        /// </summary>
        /// <value>
        /// The prescriber unique identifier.
        /// </value>
        [DataMember]
        public Guid PrescriberUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the product unique identifier.
        /// </summary>
        /// <value>
        /// The product unique identifier.
        /// </value>
        [DataMember]
        public Guid ProductUniqueId { get; set; }
    }
}
