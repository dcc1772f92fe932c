/*
 * Serializable topic entry holding a name, a priority as text, a subscription flag and a key; each
 * of the four properties is a data member, so each is serialized.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Communication
{
    [DataContract]
    public class TopicDTO
    {
        /// <summary>
        /// The name of the Topic
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Priority { get; set; }

        [DataMember]
        public bool Subscribed { get; set; }
        [DataMember]
        public string Key { get; set; }
    }
}
