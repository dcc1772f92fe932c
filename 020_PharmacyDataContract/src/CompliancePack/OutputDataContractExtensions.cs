/*
 * Projects an array of outputs to their OutputNumber values in the same order; a null array gives
 * null and an empty one an empty array.
 */
using System.Linq;

namespace Pharmacy.DataContract.CompliancePack
{
    public static class OutputDataContractExtensions
    {
        public static OutputNumber[] GetOutputNumbers(this OutputDataContract[] outputs)
        {
            if (outputs == null)
                return null;

            return outputs.Select(o => o.OutputNumber).ToArray();
        }
    }
}
