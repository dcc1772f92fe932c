using System.Windows.Controls;

namespace Infrastructure.WPF.IconButtonControl
{
    /// <summary>
    /// Button shown with an icon and its text; the icon comes from its style (IconButton.Style_xxx).
    /// </summary>
    public class IconButton : Button
    {
    }
}
