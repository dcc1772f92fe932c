/*
 * Carries a transfer task payload: two TransferFromRx action flags, the establishment's name,
 * phone, fax and unique id, a TransferAllRx flag and an optional list of individual items.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadTransferRxRequestDataContract
    {
        [DataMember]
        [JsonProperty("transferFromRxActionOnFile")]
        public bool TransferFromRxActionOnFile { get; set; }

        [DataMember]
        [JsonProperty("transferFromRxActionFillNow")]
        public bool TransferFromRxActionFillNow { get; set; }

        /// <summary>
        /// With NullValueHandling.Ignore, Json.NET leaves this key out of the JSON when the value
        /// is null. The other establishment fields and the item list work the same way, while the
        /// three booleans are always written.
        /// </summary>
        [DataMember]
        [JsonProperty("establishmentName", NullValueHandling = NullValueHandling.Ignore)]
        public string EstablishmentName { get; set; }

        [DataMember]
        [JsonProperty("establishmentPhoneNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string EstablishmentPhoneNumber { get; set; }

        [DataMember]
        [JsonProperty("establishmentFaxNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string EstablishmentFaxNumber { get; set; }

        [DataMember]
        [JsonProperty("establishmentUniqueId", NullValueHandling = NullValueHandling.Ignore)]
        public string EstablishmentUniqueId { get; set; }

        [DataMember]
        [JsonProperty("transferAllRx")]
        public bool TransferAllRx { get; set; }

        /// <summary>
        /// A null list means the key is omitted entirely, but an empty list is still written as an
        /// empty JSON array.
        /// </summary>
        [DataMember]
        [JsonProperty("transferRxItemList", NullValueHandling = NullValueHandling.Ignore)]
        public List<TaskItemPayloadTransferRxItemRequestDataContract> TransferRxItemList { get; set; }        
    }
}
