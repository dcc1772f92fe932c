using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Used to exchange information about the negociated price code
    /// </summary>
    [DataContract]
    public class NegotiatedPriceCodeResultDataContract
    {
        /// <summary>
        /// PriceCode
        /// </summary>
        [DataMember]
        public string PriceCode { get; set; }

        /// <summary>
        /// Negociated
        /// </summary>
        [DataMember]
        public bool Negociated { get; set; }
    }
}
