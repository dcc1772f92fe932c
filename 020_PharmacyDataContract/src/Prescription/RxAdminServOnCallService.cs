using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un On Call Service
    /// </summary>
    [DataContract]
    public class RxAdminServOnCallService
    {

    }
}
