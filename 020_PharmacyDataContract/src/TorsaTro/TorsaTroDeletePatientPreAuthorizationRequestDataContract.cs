/*
 * Adds no members, so the request consists only of its base request fields.
 */
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroDeletePatientPreAuthorizationRequestDataContract : TorsaTroBaseRequestDataContract
    {
    }
}
