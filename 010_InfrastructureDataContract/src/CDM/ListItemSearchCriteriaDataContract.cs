using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Province and StandardList are non-nullable, so each always carries a value, defaulting to
    /// the enum's zero member when the sender leaves it unset.
    /// </summary>
    [DataContract]
    public class ListItemSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Gets or sets the filter by province.
        /// </summary>
        /// <value>
        /// The filter by province.
        /// </value>
        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// Gets or sets the filter by standard list
        /// </summary>
        /// <value>
        /// The filter by standard list 
        /// </value>
        [DataMember]
        public StandardList StandardList { get; set; }
    }
}
