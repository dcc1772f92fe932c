/*
 * Carries no data; only its type signals the event.
 */
namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PrescriptionCompundDataValidatedArgument
    {
        public PrescriptionCompundDataValidatedArgument()
        {
        }
    }
}
