/*
 * Search criteria for third-party special considerations, filtered by one third party. It also
 * supplies fixed search-delay overrides through ISearchCriteriaDataContractOverride.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Validator;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class ThirdPartySpecialConsiderationSearchCriteriaDataContract : SearchCriteriaDataContract, ISearchCriteriaDataContractOverride
    {
        /// <summary>
        /// Filter with ThirdParty UniqueId
        /// </summary>
        [DataMember]
        public Guid FilterByThirdPartyUniqueId { get; set; }

        /// <summary>
        /// Each getter returns a constant string and has no setter. The values fall as more
        /// characters are typed: 400 for one and two characters, 300 for three, 200 for four and
        /// 100 for five.
        /// </summary>
        public string SearchControllerSearchDelay1CharOverride
        {
            get
            {
                return "400";
            }
        }

        public string SearchControllerSearchDelay2CharOverride
        {
            get
            {
                return "400";
            }
        }

        public string SearchControllerSearchDelay3CharOverride
        {
            get
            {
                return "300";
            }
        }

        public string SearchControllerSearchDelay4CharOverride
        {
            get
            {
                return "200";
            }
        }

        public string SearchControllerSearchDelay5CharOverride
        {
            get
            {
                return "100";
            }
        }
    }
}
