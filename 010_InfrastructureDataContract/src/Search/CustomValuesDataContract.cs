/*
 * Holds named string values attached to a search hit, each name mapping to a value object that can
 * also carry key, tag and contextual-tag labels.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Search
{
    [DataContract]
    public class CustomValueDataContract
    {
        public CustomValueDataContract(string value)
        {
            this.Value = value;
        }

        public CustomValueDataContract(string value, string key, string tag, string contextualTag)
            : this(value)
        {
            this.Key = key;
            this.Tag = tag;
            this.ContextualTag = contextualTag;
        }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string ContextualTag { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    /// <summary>
    /// Serialized as a list of CustomValue elements, each with a Name child for the dictionary key
    /// and a Value child for the entry; names must be unique within one instance.
    /// </summary>
    [CollectionDataContract(ItemName = "CustomValue", KeyName = "Name", ValueName = "Value")]
    public class CustomValuesDataContract : Dictionary<string, CustomValueDataContract>
    {
    }
}
