
/*
 * A prerequisites type whose ValuesAreNeeded returns exactly RamqServiceCodeIsNeeded, overriding
 * the base rule.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class RamqServiceCodePrerequisitesDataContract : ServiceCodePrerequisitesDataContract
    {
        public bool RamqServiceCodeIsNeeded { get; set; }

        public override bool ValuesAreNeeded { get { return RamqServiceCodeIsNeeded; } }
    }
}
