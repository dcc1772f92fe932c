using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// One prescription service to refill, as the refill operation receives it.
    /// </summary>
    [DataContract]
    public class RefillPrescriptionServiceDataContract : DataContractBase
    {
    }
}
