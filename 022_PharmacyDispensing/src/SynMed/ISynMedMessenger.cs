using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.SynMed
{
    /// <summary>
    /// Writes a SynMed request as a ".dat" file.
    /// </summary>
    public interface ISynMedMessenger : IFileMessenger<SynMedRequestDataContract>
    {
    }
}
