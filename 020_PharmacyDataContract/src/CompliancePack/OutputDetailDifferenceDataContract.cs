using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// An output detail found both in the compliance pack and in the patient profile, with
    /// differences.
    /// </summary>
    [DataContract]
    public class OutputDetailDifferenceDataContract : DataContractBase
    {
    }
}
