/*
 * Generic message response whose payload type is DisCredential; it declares nothing of its own.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisCredentialResponse : Response<DisCredential>
    {
    }
}
