/*
 * Identifies one prescription in a transfer request by RxNumber and ProductName, together with an
 * IsDeferred flag. It is the element type of the transfer request's item list.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadTransferRxItemRequestDataContract
    {
        [DataMember]
        [JsonProperty("rxNumber")]
        public string RxNumber { get; set; }

        [DataMember]
        [JsonProperty("productName")]
        public string ProductName { get; set; }

        [DataMember]
        [JsonProperty("isDeferred")]
        public bool IsDeferred { get; set; }
    }
}
