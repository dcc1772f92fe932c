using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    /// <summary>
    /// Carries a TorsaTroERarDataContract, not the response type used by the other get response.
    /// </summary>
    [DataContract]
    public class TorsaTroGetGetERarResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public TorsaTroERarDataContract Erar { get; set; }
    }
}
