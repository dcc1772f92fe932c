using System.Windows.Controls;

namespace Infrastructure.WPF.ComparativeTextBox
{
    /// <summary>
    /// Text box of a side-by-side comparison (local file against requested or external values).
    /// </summary>
    public class ComparativeTextBox : TextBox
    {
    }
}
