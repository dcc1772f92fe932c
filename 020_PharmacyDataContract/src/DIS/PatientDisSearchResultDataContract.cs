using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.Common.Search;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Search;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Patient DIS search result
    /// </summary>
    [DataContract]
    public class PatientDisSearchResultDataContract : PatientSearchResultDataContract
    {
        /// <summary>
        /// Patient service, with its address, that the service delivery phone number belongs to.
        /// </summary>
        [DataMember]
        public TypePhoneContactInfo PhoneType { get; set; }

        /// <summary>
        /// Patient services, with their addresses, that the service delivery phone number belongs to.
        /// </summary>
        [DataMember]
        public IEnumerable<TypePhoneContactInfo> PhoneTypes { get; set; }

        /// <summary>
        /// Other health numbers on record for the matched patient besides the primary one.
        /// </summary>
        [DataMember]
        public List<string> SecondaryPhnList { get; set; }

        /// <summary>
        /// Key that identifies the matched patient in the registry.
        /// </summary>
        [DataMember] public String PatientKey { get; set; }

        [DataMember]
        public DateTime? StatusDate { get; set; }

        [DataMember]
        public DateTime? EffectiveTime { get; set; }

        /// <summary>
        /// Gets or sets the score for this patient match.
        /// </summary>
        [DataMember]
        public String Score { get; set; }

        #region Properties

        /// <summary>
        /// Gets or sets the ECID.
        /// </summary>
        /// <value>
        /// The ECID.
        /// </value>
        [DataMember]
        public String Ecid { get; set; }
        /// <summary>
        /// Gets or sets the mother last name.
        /// </summary>
        /// <value>
        /// The mother last name.
        /// </value>
        [DataMember]
        public String MotherLastName { get; set; }
        /// <summary>
        /// Gets or sets the mother first name.
        /// </summary>
        /// <value>
        /// The mother first name.
        /// </value>
        [DataMember]
        public String MotherFirstName { get; set; }
        /// <summary>
        /// Gets or sets the father last name.
        /// </summary>
        /// <value>
        /// The father last name.
        /// </value>
        [DataMember]
        public String FatherLastName { get; set; }
        /// <summary>
        /// Gets or sets the father first name.
        /// </summary>
        /// <value>
        /// The father first name.
        /// </value>
        [DataMember]
        public String FatherFirstName { get; set; }

        /// <summary>
        /// Gets or sets the used search keywords.
        /// </summary>
        /// <value>
        /// The used search keywords.
        /// </value>
        [DataMember]
        public List<SearchKeyword> UsedSearchKeywords { get; set; }

        #endregion

    }
}
