/*
 * Flags whether a Nunatsiavut service code is needed and reports that flag through
 * ValuesAreNeeded.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class NunatsiavutServiceCodePrerequisitesDataContract : ServiceCodePrerequisitesDataContract
    {
        public bool NunatsiavutServiceCodeIsNeeded { get; set; }

        /// <summary>
        /// Returns the flag unchanged, so ValuesAreNeeded depends only on
        /// NunatsiavutServiceCodeIsNeeded.
        /// </summary>
        public override bool ValuesAreNeeded
        {
            get { return NunatsiavutServiceCodeIsNeeded; }
        }
    }
}
