/*
 * Carries one medical condition change in a task item payload: an identifier, the action to take,
 * and a description with its presence flag, under the camel-case JSON names shown.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadMedicalConditionDataContract
    {
        [DataMember]
        [JsonProperty("patCndId")]
        public string PatCndId { get; set; }

        [DataMember]
        [JsonProperty("medicalConditionActionType")]
        public MedicalConditionActionType MedicalConditionActionType { get; set; }

        [DataMember]
        [JsonProperty("description")]
        public string Description { get; set; }

        [DataMember]
        [JsonProperty("descriptionSpecified")]
        public bool DescriptionSpecified { get; set; }

        /// <summary>
        /// Returns a new instance holding the same four values; they are strings, a bool and an
        /// enum, so none can be changed through the source.
        /// </summary>
        public object Clone()
        {
            return new TaskItemPayloadMedicalConditionDataContract
            {
                PatCndId = PatCndId,
                MedicalConditionActionType = MedicalConditionActionType,
                Description = Description,
                DescriptionSpecified = DescriptionSpecified,
            };
        }
    }
}
