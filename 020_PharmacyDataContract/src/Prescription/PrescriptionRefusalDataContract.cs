using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// A refusal recorded by the DIS for a prescription; the DIS summaries and the refusal
    /// workflow carry it as it comes (no code here reads its fields).
    /// </summary>
    [DataContract]
    public class PrescriptionRefusalDataContract : DataContractBase
    {
    }
}
