/*
 * Service code prerequisites whose ValuesAreNeeded answer comes only from the settable
 * OdbServiceCodeIsNeeded flag.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class OdbServiceCodePrerequisitesDataContract : ServiceCodePrerequisitesDataContract
    {
        public bool OdbServiceCodeIsNeeded { get; set; }
        
        /// <summary>
        /// Read-only override; to change the result, set OdbServiceCodeIsNeeded.
        /// </summary>
        public override bool ValuesAreNeeded
        { 
            get
            {
                return OdbServiceCodeIsNeeded;
            }
        }
    }
}
