namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// A DUR analysis to run in the DUR window (complete, partial or custom).
    /// </summary>
    public interface IDurOperation
    {
    }
}
