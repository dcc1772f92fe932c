/*
 * Pairs a user name with a display mode setting. The class is marked KeyLess, and only DisplayMode
 * carries WebApi.
 */
using Infrastructure.DataContract.Commerce.Attributes;

using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [KeyLess]
    [DataContract]
    public class MobileAppSettingDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Objects built with new start with DisplayMode non-null.
        /// </summary>
        public MobileAppSettingDataContract()
        {
            DisplayMode = "";
        }
        [DataMember]
        public string UserName { get; set; }

        [WebApi]
        [DataMember]
        public string DisplayMode { get; set; }
       

    }
}
