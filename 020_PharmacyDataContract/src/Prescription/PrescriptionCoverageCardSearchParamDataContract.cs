using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Search parameters for the coverage cards that apply to a prescription.
    /// </summary>
    [DataContract]
    public class PrescriptionCoverageCardSearchParamDataContract : DataContractBase
    {
    }
}
