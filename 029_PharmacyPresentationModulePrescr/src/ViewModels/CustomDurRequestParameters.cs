/*
 * Carries a custom review request that holds a ready-made DUR request contract.
 */
using Pharmacy.DataContract.DUR;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class CustomDurRequestParameters : IDurRequestParameters
    {
        public DURRequestDataContract DURRequest { get; set; }
    }
}
