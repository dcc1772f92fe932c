using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// The last service of each of a patient's prescriptions.
    /// </summary>
    [CollectionDataContract]
    public class LastPrescriptionServicesDataContract : List<PrescriptionServiceDataContract>
    {
    }
}
