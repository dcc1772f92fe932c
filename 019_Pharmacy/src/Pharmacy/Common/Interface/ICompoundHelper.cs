using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Interface
{
    /// <summary>
    /// Expands a compound's composition into one extended entry per ingredient line; callers get a
    /// list, which may be empty.
    /// </summary>
    public interface ICompoundHelper
    {
        /// <summary>
        /// Converts the PrescriptionCompoundCompositionsDataContract to PrescriptionCompoundCompositionExtendedDataContract.
        /// </summary>
        /// <param name="compoundComposition">The compound composition.</param>
        List<PrescriptionCompoundCompositionExtendedDataContract> ConvertToPrescriptionCompoundCompositionExtended(PrescriptionCompoundCompositionsDataContract compoundComposition);
    }
}
