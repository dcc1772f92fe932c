/*
 * Carries the two NewRx action flags of a task item payload, each marked for DataContract
 * serialization and given a camelCase name for Json.NET.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadNewRxRequestDataContract
    {
        [DataMember]
        [JsonProperty("newRxActionOnFile")]
        public bool NewRxActionOnFile { get; set; }

        [DataMember]
        [JsonProperty("newRxActionFillNow")]
        public bool NewRxActionFillNow { get; set; }        
    }
}
