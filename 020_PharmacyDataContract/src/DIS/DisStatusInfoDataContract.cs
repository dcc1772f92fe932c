using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Status flags for the drug information system exchange.
    /// </summary>
    [DataContract]
    public class DisStatusInfoDataContract : DataContractBase
    {
        /// <summary>
        /// Get or Set value to indicate if RX is loading from DIS
        /// </summary>
        [DataMember]
        public bool IsLoadingRx { get; set; }
    }
}
