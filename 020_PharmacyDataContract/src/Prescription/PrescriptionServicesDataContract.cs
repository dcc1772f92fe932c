using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A list of prescription services as the services return it.
    /// </summary>
    [CollectionDataContract]
    public class PrescriptionServicesDataContract : List<PrescriptionServiceDataContract>
    {
    }
}
