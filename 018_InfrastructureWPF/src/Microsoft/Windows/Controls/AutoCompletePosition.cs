/*
 * Two choices: place relative to the caret or to the textbox.
 */
namespace Microsoft.Windows.Controls
{
    public enum AutoCompletePosition
    {
        CaretPosition,
        Textbox
    }
}
