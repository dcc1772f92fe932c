/*
 * Command that raises the line spacing of the selected paragraphs, or of the caret's paragraph, by
 * 0.1 per run, up to 3.
 */
using Telerik.Windows.Controls;

namespace Infrastructure.WPF.RichTextBoxToolbar
{
    public class IncreaseLineSpacingCommand : LineSpacingCommandBase
    {
        public IncreaseLineSpacingCommand(RadRichTextBox radRichTextBox)
            : base(radRichTextBox)
        {
        }

        protected override void ExecuteOverride(object parameter)
        {
            this.AddSpacing(0.1);
        }
    }
}
