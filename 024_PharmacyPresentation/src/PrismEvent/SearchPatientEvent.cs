using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Carries no data; it asks the shell's navigation menu to open the patient search.
    /// </summary>
    public class SearchPatientEvent : CompositePresentationEvent<SearchPatientEvent>
    {
    }
}
