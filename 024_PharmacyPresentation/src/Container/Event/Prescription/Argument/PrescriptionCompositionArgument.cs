/*
 * Read-only record of whether the product was reloaded, whether it is a compound, and the compound
 * composition rows, all fixed in the constructor.
 */
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionCompositionArgument
    {
        public PrescriptionCompositionArgument(bool isProductReloaded, bool isCompound, PrescriptionCompoundCompositionExtendedDataContract[] compoundComposition)
        {
            IsProductReloaded = isProductReloaded;
            IsCompound = isCompound;
            CompoundComposition = compoundComposition;
        }

        public bool IsProductReloaded { get; private set; }
        public bool IsCompound { get; private set; }
        /// <summary>
        /// Stored as passed, with no copy or check, so it can be null.
        /// </summary>
        public PrescriptionCompoundCompositionExtendedDataContract[] CompoundComposition { get; private set; }
    }
}
