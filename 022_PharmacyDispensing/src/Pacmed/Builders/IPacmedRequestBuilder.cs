using System.Collections.Generic;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.Pacmed.Builders
{
    /// <summary>
    /// Builds the PacMed XML batch and the content records read back from it.
    /// </summary>
    public interface IPacmedRequestBuilder : IRequestBuilder<PacmedInputDataContract, List<PacmedContent>>
    {
    }
}
