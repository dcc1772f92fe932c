/*
 * Turns a dispensing-option enum item into a combo-box entry by copying its automation id, text
 * and value, and lets the entry be marked as a separator.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ComboBoxSeparator;

namespace Pharmacy.Presentation.ViewModel
{
    public class CompliancePackTypeModel : EnumViewModel<StandardDispensingOption>, IComboBoxSeparator
    {
        public CompliancePackTypeModel(EnumViewModel<StandardDispensingOption> dispensingOption)
        {
            // A null source leaves all three copied values at their defaults.
            if (dispensingOption == null)
            {
                return;
            }

            AutomationId = dispensingOption.AutomationId;
            Text = dispensingOption.Text;
            Value = dispensingOption.Value;
        }

        #region Implementation of IComboBoxSeparator

        public bool IsSeparator { get; set; }

        #endregion
    }
}
