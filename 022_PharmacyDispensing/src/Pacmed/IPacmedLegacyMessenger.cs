using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.Pacmed
{
    /// <summary>
    /// Writes a PacMed request as a legacy ".dat" file.
    /// </summary>
    public interface IPacmedLegacyMessenger : IFileMessenger<PacmedRequestDataContract>
    {
    }
}
