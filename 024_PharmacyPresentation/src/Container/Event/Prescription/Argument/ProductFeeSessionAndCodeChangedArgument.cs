/*
 * Carries a product fee session and a fee code as strings.
 */
namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class ProductFeeSessionAndCodeChangedArgument
    {
        public string ProductFeeSession { get; set; }
        public string ProductFeeCode { get; set; }
    }
}
