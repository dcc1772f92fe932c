using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    /// <summary>
    /// Payload-free request to open the special-consideration editor of the shown clinical service.
    /// </summary>
    public class ShowSpecialConsiderationsEditorEvent : CompositePresentationEvent<ShowSpecialConsiderationsEditorEvent>
    {
    }
}
