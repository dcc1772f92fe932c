/*
 * Command that lowers the line spacing of the selected paragraphs, or of the caret's paragraph, by
 * 0.1 per run, down to 1.
 */
using Telerik.Windows.Controls;

namespace Infrastructure.WPF.RichTextBoxToolbar
{
    public class DecreaseLineSpacingCommand : LineSpacingCommandBase
    {
        public DecreaseLineSpacingCommand(RadRichTextBox radRichTextBox)
            : base(radRichTextBox)
        {
        }

        protected override void ExecuteOverride(object parameter)
        {
            this.AddSpacing(-0.1);
        }
    }
}
