/*
 * Wraps a category and third party link with a ready-made description string for display.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CategoryThirdPartyDisplayDataContract : DataContractBase
    {
        [DataMember]
        public CategoryThirdPartyDataContract CategoryThirdParty { get; set; }

        [DataMember]
        public string CategoryDescriptionDisplay { get; set; }
    }
}
