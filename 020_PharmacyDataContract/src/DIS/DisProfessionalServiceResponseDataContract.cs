/*
 * Professional service response with no members beyond DisResponseWithUndoDataContract.
 */
using System.Runtime.Serialization;

using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisProfessionalServiceResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
