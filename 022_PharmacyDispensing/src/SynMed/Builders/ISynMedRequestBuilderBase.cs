using System.Collections.Generic;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.Dispensing.Base;

namespace Pharmacy.Dispensing.SynMed.Builders
{
    /// <summary>
    /// Builds a SynMed batch and the line records written in it.
    /// </summary>
    public interface ISynMedRequestBuilderBase : IRequestBuilder<SynMedInputDataContract, List<SynMedLineContent>>
    {
    }
}
