using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.TextViewControl
{
    /// <summary>
    /// Read-only rich text box that shows formatted text (the patient-language SIG).
    /// </summary>
    public class TextView : RichTextBox
    {
        static TextView()
        {
            IsReadOnlyProperty.OverrideMetadata(typeof(TextView), new FrameworkPropertyMetadata(true));
        }
    }
}
