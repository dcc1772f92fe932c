using Pharmacy.DataContract.DUR;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// IDurOperation for a DUR request built by the caller (profile simulator).
    /// </summary>
    public class CustomDurOperation : IDurOperation
    {
        public DURRequestDataContract DURRequest { get; set; }
    }
}
