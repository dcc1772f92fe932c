/*
 * Tells a pop-out request apart from a close in pop-out events.
 */
namespace Pharmacy.Presentation.PrismEvent
{
    public enum PopOutEventKind
    {
        PopOut,
        Close
    }
}
