using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A stakeholder sign-off as changed by the user, to be applied to prescription services.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceSignatureChangedDataContract : PrescriptionServiceSignatureDataContract
    {
    }
}
