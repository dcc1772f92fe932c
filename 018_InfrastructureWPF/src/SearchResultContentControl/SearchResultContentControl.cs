using System.Windows.Controls;

namespace Infrastructure.WPF.SearchResultContentControl
{
    /// <summary>
    /// Holds one level of search results (its data grid) inside a search result container popup;
    /// its style draws the level's frame.
    /// </summary>
    public class SearchResultContentControl : ContentControl
    {
    }
}
