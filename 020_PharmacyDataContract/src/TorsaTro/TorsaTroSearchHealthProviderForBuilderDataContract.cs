/*
 * Like TorsaTroSearchHealthProviderDataContract, but derives from the base request type and adds
 * an EnumLanguage value.
 */
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSearchHealthProviderForBuilderDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public string SearchText { get; set; }

        [DataMember]
        public EnumLanguage Language { get; set; }
    }
}
