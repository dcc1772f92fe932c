/*
 * Command that sets the line spacing of the target paragraphs to an exact value taken from the
 * command parameter.
 */
using Infrastructure.Common.Extension;
using Telerik.Windows.Controls;

namespace Infrastructure.WPF.RichTextBoxToolbar
{
    public class SetLineSpacingCommand : LineSpacingCommandBase
    {
        public SetLineSpacingCommand(RadRichTextBox radRichTextBox)
            : base(radRichTextBox)
        {
        }

        /// <summary>
        /// Accepts a double, a float, or a string parsed with ExtractDoubleValue. Any other
        /// parameter, or a string that yields null, does nothing, and SetSpacing ignores values
        /// outside 1 to 3.
        /// </summary>
        protected override void ExecuteOverride(object parameter)
        {
            if(parameter is double)
            {
                var setLineSpacing = (double)parameter;
                this.SetSpacing(setLineSpacing);
            }
            if (parameter is float)
            {
                var setLineSpacing = (float)parameter;
                this.SetSpacing(setLineSpacing);
            }
            if (parameter is string)
            {
              var setLineSpacing = ((string)parameter).ExtractDoubleValue();
              if (setLineSpacing != null)
                this.SetSpacing(setLineSpacing.Value);
            }
        }
    }
}
