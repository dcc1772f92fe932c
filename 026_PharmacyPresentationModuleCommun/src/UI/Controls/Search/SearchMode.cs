/*
 * Two-valued enum choosing between instant and delayed search.
 */
namespace Pharmacy.Presentation.Module.Communications.UI.Controls.Search
{
    public enum SearchMode
    {
        Instant,

        Delayed
    }
}
