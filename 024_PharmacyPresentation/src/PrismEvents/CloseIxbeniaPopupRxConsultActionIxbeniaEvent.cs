using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvents
{
    /// <summary>
    /// Requests closing of the Ixbenia popup for the Rx consult action.
    /// </summary>
    public class CloseIxbeniaPopupRxConsultActionIxbeniaEvent : CompositePresentationEvent<CloseIxbeniaPopupRxConsultActionIxbeniaEvent>
    { }
}
