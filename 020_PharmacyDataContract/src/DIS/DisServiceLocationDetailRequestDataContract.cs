using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Message;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Contract for location detail request
    /// </summary>
    public class DisServiceLocationDetailRequestDataContract : DisRequestDataContract
    {
        /// <summary>
        /// Identifier of the single service location whose details are requested.
        /// </summary>
        public string LocationId { get; set; }
    }
}
