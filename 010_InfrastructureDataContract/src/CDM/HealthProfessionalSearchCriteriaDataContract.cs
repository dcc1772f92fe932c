using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Search filters for health professionals, adding to the common search criteria. A nullable
    /// filter left null applies no restriction on that field.
    /// </summary>
    [DataContract]
    public class HealthProfessionalSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Standard professional type values given as shorts. Nothing here checks them against an
        /// enum.
        /// </summary>
        [DataMember]
        public List<short> FilterByStandardProfessionalType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [filter by active].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [filter by active]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool? FilterByActive { get; set; }

        /// <summary>
        /// Gets or sets the filter by province.
        /// </summary>
        /// <value>
        /// The filter by province.
        /// </value>
        [DataMember]
        public EnumCanadaProvince? FilterByProvince { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether extended search is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [extended search]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ExtendedSearch { get; set; }

        /// <summary>
        /// Gets or sets the search language.
        /// </summary>
        /// <value>
        /// The search language.
        /// </value>
        [DataMember]
        public int LanguageForSearch { get; set; }
    }
}
