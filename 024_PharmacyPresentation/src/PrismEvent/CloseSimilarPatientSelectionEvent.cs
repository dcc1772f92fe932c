using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Fired by Cancel button from SimilarPatientSelectionView
    /// </summary>
    public class CloseSimilarPatientSelectionEvent : CompositePresentationEvent<CloseSimilarPatientSelectionEvent>
    {
    }
}
