using System.Windows.Controls;

namespace Infrastructure.WPF.ImageButton
{
    /// <summary>
    /// Button whose face is an image from its style (lock, calculator, add, up/down arrows...).
    /// </summary>
    public class ImageButton : Button
    {
    }
}
