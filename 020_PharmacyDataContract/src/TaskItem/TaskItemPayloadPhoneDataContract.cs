/*
 * Describes one patient phone entry in a task item payload. It holds an action type, an
 * identifier, and phone, type and extension values, each of those three paired with a ...Specified
 * flag. All members are serialized for both DataContract and Json.NET, and Clone copies them one
 * by one.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadPhoneDataContract
    {
        /// <summary>
        /// AdtPatPhoneActionType and PatPhoneId have no ...Specified companion, unlike Phone,
        /// PhoneType and Extension.
        /// </summary>
        [DataMember]
        [JsonProperty("adtPatPhoneActionType")]
        public PhoneActionType AdtPatPhoneActionType { get; set; }

        [DataMember]
        [JsonProperty("patPhoneId")]
        public string PatPhoneId { get; set; }
        
        [DataMember]
        [JsonProperty("phone")]
        public string Phone { get; set; }

        [DataMember]
        [JsonProperty("phoneSpecified")]
        public bool PhoneSpecified { get; set; }

        [DataMember]
        [JsonProperty("phoneType")]
        public TypePhoneContactInfo? PhoneType { get; set; }

        [DataMember]
        [JsonProperty("phoneTypeSpecified")]
        public bool PhoneTypeSpecified { get; set; }

        [DataMember]
        [JsonProperty("extension")]
        public string Extension { get; set; }

        [DataMember]
        [JsonProperty("extensionSpecified")]
        public bool ExtensionSpecified { get; set; }

        /// <summary>
        /// There are no list members here, so the member-by-member copy is the whole clone. The
        /// result is typed object and needs a cast.
        /// </summary>
        public object Clone()
        {
            return new TaskItemPayloadPhoneDataContract()
            {
                AdtPatPhoneActionType = AdtPatPhoneActionType,
                PatPhoneId = PatPhoneId,
                Phone = Phone,
                PhoneSpecified = PhoneSpecified,
                PhoneType = PhoneType,
                PhoneTypeSpecified = PhoneTypeSpecified,
                Extension = Extension,
                ExtensionSpecified = ExtensionSpecified
            };
        }
    }
}
