using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.UI.Controls.Search
{
    /// <summary>
    /// The text box the message lists are searched with; its mode tells whether the search runs
    /// as the text is typed or later.
    /// </summary>
    public class SearchTextBox : TextBox
    {
        public static readonly DependencyProperty SearchModeProperty = DependencyProperty.Register(
            "SearchMode", typeof(SearchMode), typeof(SearchTextBox), new PropertyMetadata(SearchMode.Instant));

        public SearchMode SearchMode
        {
            get { return (SearchMode)GetValue(SearchModeProperty); }
            set { SetValue(SearchModeProperty, value); }
        }
    }
}
