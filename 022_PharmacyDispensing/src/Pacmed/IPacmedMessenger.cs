using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.Pacmed
{
    /// <summary>
    /// Writes a PacMed request as an XML file checked against the PacMed schemas.
    /// </summary>
    public interface IPacmedMessenger : IFileMessenger<PacmedRequestDataContract>
    {
    }
}
