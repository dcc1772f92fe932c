/*
 * Carries one allergy change in a task item payload: an identifier, the action to take, and a
 * description with its presence flag, under the camel-case JSON names shown.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadAllergyDataContract
    {
        [DataMember]
        [JsonProperty("patAlgId")]
        public string PatAlgId { get; set; }

        [DataMember]
        [JsonProperty("allergyActionType")]
        public AllergyActionType AllergyActionType { get; set; }

        [DataMember]
        [JsonProperty("description")]
        public string Description { get; set; }

        [DataMember]
        [JsonProperty("descriptionSpecified")]
        public bool DescriptionSpecified { get; set; }

        /// <summary>
        /// Returns a new instance with the same four values; they are strings, a bool and an enum,
        /// so nothing that can change is shared.
        /// </summary>
        public object Clone()
        {
            return new TaskItemPayloadAllergyDataContract
            {
                PatAlgId = PatAlgId,
                AllergyActionType = AllergyActionType,
                Description = Description,
                DescriptionSpecified = DescriptionSpecified,
            };
        }
    }
}
