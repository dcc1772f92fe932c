/*
 * Adds a keyboard shortcut to a SortingOptions choice. The constructor copies AutomationId, Text
 * and Value from an existing EnumViewModel, and ShortcutKeyTip turns Value into a two-step key
 * sequence.
 */
using System.Windows.Controls.Primitives;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.KeyTips;

namespace Pharmacy.Presentation.ViewModel
{
    public class RxSortingOptionShortcutModel : EnumViewModel<SortingOptions>
    {
        public RxSortingOptionShortcutModel(EnumViewModel<SortingOptions> enumViewModel)
        {
            AutomationId = enumViewModel.AutomationId;
            Text = enumViewModel.Text;
            Value = enumViewModel.Value;
        }

        /// <summary>
        /// A new KeyTip is built on every read. The sequence is "D," followed by the letter for
        /// Value, so Patient gives "D,D" and Drug gives "D,C". The tooltip is placed to the left
        /// and shifted 3 units up.
        /// </summary>
        public KeyTip ShortcutKeyTip
        {
            get
            {
                return new KeyTip
                {
                    KeySequence = $"D,{GetKeyTip()}",
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = 0,
                    ToolTipVerticalOffset = -3
                };
            }
        }

        /// <summary>
        /// Each listed option maps to its own letter. Any other value returns an empty string,
        /// which leaves the sequence as "D,".
        /// </summary>
        private string GetKeyTip()
        {
            switch (Value)
            {
                case SortingOptions.Drug:
                    return "C";
                case SortingOptions.Patient:
                    return "D";
                case SortingOptions.RxNumber:
                    return "M";
                case SortingOptions.Status:
                    return "N";
                case SortingOptions.HoldStatus:
                    return "E";
                case SortingOptions.Due:
                    return "F";
                case SortingOptions.Supply:
                    return "Q";
                case SortingOptions.Category:
                    return "R";
                case SortingOptions.StatusEntered:
                    return "O";
                case SortingOptions.PrintStatus:
                    return "P";
                case SortingOptions.Source:
                    return "A";
                case SortingOptions.AutomationId:
                    return "B";
                default:
                    return string.Empty;
            }
        }
    }
}
