/*
 * Combo-box entry for a quick prescription selection shortcut. It copies the automation id, text
 * and value from an existing enum view model, adds watermark, hidden, focus and light-color flags
 * for the combo-box behaviors, and builds a key tip made of "Q," followed by the value's own key
 * tip.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ComboBoxItemHidden;
using Infrastructure.WPF.ComboBoxWaterMark;
using Infrastructure.WPF.KeyTips;
using System.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.ViewModel
{
    public class QuickRxSelectionShortcutModel : EnumViewModel<QuickRxSelectionShortcut>, IComboBoxWaterMark, IComboBoxItemHidden
    {
        private bool _isHiddenItem;

        public QuickRxSelectionShortcutModel(EnumViewModel<QuickRxSelectionShortcut> quickRxSelectionShortcutEnumViewModel, bool isWaterMark = false, bool isHiddenItem = false, bool isFocused = false, bool useLightColor = false)
        {
            // The values are copied at construction, so later changes to the source view model are
            // not reflected here.
            AutomationId = quickRxSelectionShortcutEnumViewModel.AutomationId;
            Text = quickRxSelectionShortcutEnumViewModel.Text;
            Value = quickRxSelectionShortcutEnumViewModel.Value;

            IsWaterMark = isWaterMark;

            _isHiddenItem = isHiddenItem;
            IsFocused = isFocused;
            UseLightColor = useLightColor;
        }

        public bool IsFocused { get; }

        /// <summary>
        /// True when the shortcut's option is not offered, so the entry is shown in the light color.
        /// </summary>
        public bool UseLightColor { get; }

        public bool IsWaterMark
        {
            get;
            set;
        }

        /// <summary>
        /// Of the flags, only this one raises change notifications, and only when its value
        /// actually changes.
        /// </summary>
        public bool IsHiddenItem
        {
            get
            {
                return _isHiddenItem;
            }
            set
            {
                if (_isHiddenItem == value)
                {
                    return;
                }

                _isHiddenItem = value;
                RaisePropertyChanged(() => IsHiddenItem);
            }
        }

        public KeyTip ShortcutKeyTip
        {
            get
            {
                const string QuickRxKeyTipPrefix = "Q,";

                // A new KeyTip is built on each read. Its tooltip is placed to the left and
                // shifted up by 3.
                return new KeyTip
                {
                    KeySequence = QuickRxKeyTipPrefix + Value.GetKeyTip(),
                    ToolTipPlacementMode = PlacementMode.Left,
                    ToolTipHorizontalOffset = 0,
                    ToolTipVerticalOffset = -3
                };
            }
        }
    }
}
