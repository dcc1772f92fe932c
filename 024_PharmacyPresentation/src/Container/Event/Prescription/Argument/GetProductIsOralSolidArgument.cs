/*
 * Carries one flag saying whether a product is an oral solid; it is false by default.
 */
namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class GetProductIsOralSolidArgument
    {
        public GetProductIsOralSolidArgument()
        {
        }

        public bool IsOralSolid { get; set; }
    }
}
