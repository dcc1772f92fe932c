/*
 * Control that exposes a rich text box's Telerik command set as a dependency property and adds
 * three line spacing commands of its own. Each command is created on first read against the text
 * box associated with RichTextBoxCommands and is then cached. RichTextBoxCommands must therefore
 * be set before any of these commands is read, and later changes to it do not reach commands that
 * are already cached.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Documents.RichTextBoxCommands;

namespace Infrastructure.WPF.RichTextBoxToolbar
{
    public class RichTextBoxToolbar : Control
    {
        /// <summary>
        /// The default is null. Each command getter reads AssociatedRichTextBox from this value.
        /// </summary>
        public static readonly DependencyProperty RichTextBoxCommandsProperty =
            DependencyProperty.Register("RichTextBoxCommands", typeof(RichTextBoxCommands), typeof(RichTextBoxToolbar), new PropertyMetadata(null));

        public RichTextBoxCommands RichTextBoxCommands
        {
            get
            {
                return (RichTextBoxCommands)GetValue(RichTextBoxCommandsProperty);
            }
            set
            {
                SetValue(RichTextBoxCommandsProperty, value);
            }
        }

        /// <summary>
        /// This backing field and the two below are filled once by their getters and never reset.
        /// </summary>
        private RichTextBoxCommandBase _increaseLineSpacingCommand;
        public RichTextBoxCommandBase IncreaseLineSpacingCommand
        {
            get
            {
                if (_increaseLineSpacingCommand == null)
                {
                    _increaseLineSpacingCommand = new IncreaseLineSpacingCommand(this.RichTextBoxCommands.AssociatedRichTextBox);
                }

                return _increaseLineSpacingCommand;
            }
        }

        private RichTextBoxCommandBase _decreaseLineSpacingCommand;
        public RichTextBoxCommandBase DecreaseLineSpacingCommand
        {
            get
            {
                if (_decreaseLineSpacingCommand == null)
                {
                    _decreaseLineSpacingCommand = new DecreaseLineSpacingCommand(this.RichTextBoxCommands.AssociatedRichTextBox);
                }

                return _decreaseLineSpacingCommand;
            }
        }
        
        private RichTextBoxCommandBase _setLineSpacingCommand;
        public RichTextBoxCommandBase SetLineSpacingCommand
        {
            get
            {
                if (_setLineSpacingCommand == null)
                {
                    _setLineSpacingCommand = new SetLineSpacingCommand(this.RichTextBoxCommands.AssociatedRichTextBox);
                }

                return _setLineSpacingCommand;
            }
        }
    }
}
