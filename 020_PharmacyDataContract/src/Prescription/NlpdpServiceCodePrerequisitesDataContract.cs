/*
 * Flags whether a Nlpdp service code is needed and reports that flag through ValuesAreNeeded.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class NlpdpServiceCodePrerequisitesDataContract : ServiceCodePrerequisitesDataContract
    {
        public bool NlpdpServiceCodeIsNeeded { get; set; }

        /// <summary>
        /// Returns the flag unchanged, so ValuesAreNeeded depends only on NlpdpServiceCodeIsNeeded.
        /// </summary>
        public override bool ValuesAreNeeded
        {
            get { return NlpdpServiceCodeIsNeeded; }
        }
    }
}
