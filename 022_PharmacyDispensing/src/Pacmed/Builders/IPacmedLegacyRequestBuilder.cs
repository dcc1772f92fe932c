using System.Collections.Generic;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.Pacmed.Builders
{
    /// <summary>
    /// Builds the legacy PacMed ".dat" batch and its content records.
    /// </summary>
    public interface IPacmedLegacyRequestBuilder : IRequestBuilder<PacmedInputDataContract, List<PacmedContent>>
    {
    }
}
