/*
 * Response wrapper carrying one TorsaTroERarResponseDataContract in Erar beside the
 * TorsaTroResponseBase fields.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetERarResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public TorsaTroERarResponseDataContract Erar { get; set; }
    }
}
