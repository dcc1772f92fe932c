using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Common
{
    /// <summary>
    /// A localized string with a sort order, for lists shown in a fixed order rather than
    /// alphabetically.
    /// </summary>
    [DataContract]
    public class SortableStringDataContract : StringDataContract
    {
        public SortableStringDataContract()
        {
        }

        public SortableStringDataContract(string english, string french, StringDataContractType type, int sortOrder)
            : base(english, french)
        {
            Type = type;
            SortOrder = sortOrder;
        }

        [DataMember]
        public StringDataContractType Type { get; set; }

        [DataMember]
        public int SortOrder { get; set; }
    }

    /// <summary>
    /// The languages a localized string is given in.
    /// </summary>
    public enum StringDataContractType
    {
        TwoLanguages = 0
    }
}
