using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A patient's therapeutic compliance for one prescription, as the compliance query returns it.
    /// </summary>
    [DataContract]
    public class TherapeuticComplianceDataContract : DataContractBase
    {
    }
}
