namespace Infrastructure.WPF.KeyTips
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Input;

    /// <summary>
    /// The keys that reach a control while key-tip mode is on. KeySequence holds the steps
    /// separated by commas ("D,C": press D, then C); each step is shown in a tooltip beside the
    /// control until the whole sequence is typed, which invokes the control.
    /// </summary>
    [TypeConverter(typeof(StringToKeyTipConverter))]
    public class KeyTip
    {
        #region Fields

        private const char StepSeparator = ',';

        private ToolTip _toolTip;

        private KeyTipsHighlightAdorner _highlightAdorner;

        private FrameworkElement _highlightedElement;

        private bool _isHiding;

        #endregion

        #region Properties

        public string KeySequence { get; set; }

        public PlacementMode ToolTipPlacementMode { get; set; } = PlacementMode.Bottom;

        public double ToolTipHorizontalOffset { get; set; }

        public double ToolTipVerticalOffset { get; set; }

        /// <summary>
        /// Style of the tooltip; KeyTipAttachedProperties gives the shared one when none is set.
        /// </summary>
        public Style TooltipStyle { get; set; }

        /// <summary>
        /// Raised when the tooltip closes by another way than Hide (the user clicked elsewhere).
        /// </summary>
        public event Action<KeyTip> OnToolTipClosedWithoutHide;

        /// <summary>
        /// The steps in upper case, without blanks.
        /// </summary>
        private string[] Steps
        {
            get
            {
                return (KeySequence ?? string.Empty)
                    .Split(StepSeparator)
                    .Select(step => step.Trim().ToUpperInvariant())
                    .Where(step => step.Length > 0)
                    .ToArray();
            }
        }

        /// <summary>
        /// All the keys of the sequence, as KeyTipsManager records the typed path ("D,C" gives "DC").
        /// </summary>
        private string FullPath => string.Concat(Steps);

        #endregion

        #region Parsing

        public static KeyTip Parse(string keySequence)
        {
            if (string.IsNullOrWhiteSpace(keySequence))
            {
                throw new FormatException("A key tip needs at least one key.");
            }

            return new KeyTip { KeySequence = keySequence };
        }

        public override string ToString()
        {
            return KeySequence;
        }

        #endregion

        #region Matching

        /// <summary>
        /// True when the typed path is the whole sequence.
        /// </summary>
        public bool WillExecuteNow(string currentPath)
        {
            var fullPath = FullPath;
            return fullPath.Length > 0 && fullPath == currentPath;
        }

        /// <summary>
        /// True while more keys can still complete the sequence from the typed path.
        /// </summary>
        public bool StillValid(string currentPath)
        {
            var fullPath = FullPath;
            return fullPath.Length > currentPath.Length && fullPath.StartsWith(currentPath, StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the typed path ends exactly on a step and the control is visible, so its next
        /// step is shown.
        /// </summary>
        public bool WillShowNow(string currentPath, FrameworkElement element)
        {
            return element != null && element.IsVisible && GetNextStep(currentPath) != null;
        }

        private string GetNextStep(string currentPath)
        {
            var typed = string.Empty;
            foreach (var step in Steps)
            {
                if (typed == currentPath)
                {
                    return step;
                }

                typed += step;
            }

            return null;
        }

        #endregion

        #region Display

        /// <summary>
        /// Shows the next step in a tooltip beside the element, or, with highlight, gives the
        /// element the focus and outlines it.
        /// </summary>
        public void Show(FrameworkElement element, string currentPath, bool highlight)
        {
            if (element == null)
            {
                return;
            }

            if (highlight)
            {
                Highlight(element);
                return;
            }

            var step = GetNextStep(currentPath);
            if (step == null)
            {
                return;
            }

            if (_toolTip == null)
            {
                _toolTip = new ToolTip { StaysOpen = true };
                _toolTip.Closed += ToolTipClosed;
            }

            if (TooltipStyle != null)
            {
                _toolTip.Style = TooltipStyle;
            }

            _toolTip.Content = step;
            _toolTip.PlacementTarget = element;
            _toolTip.Placement = ToolTipPlacementMode;
            _toolTip.HorizontalOffset = ToolTipHorizontalOffset;
            _toolTip.VerticalOffset = ToolTipVerticalOffset;
            _toolTip.IsOpen = true;
        }

        /// <summary>
        /// Closes the tooltip; a highlight stays until the element loses the focus.
        /// </summary>
        public void Hide(FrameworkElement element)
        {
            if (_toolTip == null || !_toolTip.IsOpen)
            {
                return;
            }

            _isHiding = true;
            try
            {
                _toolTip.IsOpen = false;
            }
            finally
            {
                _isHiding = false;
            }
        }

        /// <summary>
        /// Called when the control is gone or gets another key tip: closes everything shown.
        /// </summary>
        public void Cleanup()
        {
            Hide(null);
            RemoveHighlight();
            if (_toolTip != null)
            {
                _toolTip.Closed -= ToolTipClosed;
                _toolTip = null;
            }

            OnToolTipClosedWithoutHide = null;
        }

        private void ToolTipClosed(object sender, RoutedEventArgs e)
        {
            if (!_isHiding)
            {
                OnToolTipClosedWithoutHide?.Invoke(this);
            }
        }

        private void Highlight(FrameworkElement element)
        {
            element.Focus();
            if (_highlightedElement == element)
            {
                return;
            }

            RemoveHighlight();
            var adornerLayer = AdornerLayer.GetAdornerLayer(element);
            if (adornerLayer == null)
            {
                return;
            }

            _highlightAdorner = new KeyTipsHighlightAdorner(element, new Thickness(1), SystemColors.HighlightBrush, new Thickness(2), new CornerRadius(2));
            adornerLayer.Add(_highlightAdorner);
            _highlightedElement = element;
            _highlightedElement.LostKeyboardFocus += HighlightedElementLostKeyboardFocus;
        }

        private void HighlightedElementLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            RemoveHighlight();
        }

        private void RemoveHighlight()
        {
            if (_highlightedElement == null)
            {
                return;
            }

            _highlightedElement.LostKeyboardFocus -= HighlightedElementLostKeyboardFocus;
            AdornerLayer.GetAdornerLayer(_highlightedElement)?.Remove(_highlightAdorner);
            _highlightAdorner = null;
            _highlightedElement = null;
        }

        #endregion

        #region Invocation

        /// <summary>
        /// Does what a click or a selection would do on the element: invokes a button or menu
        /// item, toggles a check box, selects a list or combo box item, expands an expander, and
        /// otherwise gives the element the focus.
        /// </summary>
        public void Invoke(FrameworkElement element, Key? key)
        {
            if (element == null || !element.IsEnabled)
            {
                return;
            }

            var peer = UIElementAutomationPeer.CreatePeerForElement(element);
            if (peer?.GetPattern(PatternInterface.Invoke) is IInvokeProvider invokeProvider)
            {
                invokeProvider.Invoke();
            }
            else if (peer?.GetPattern(PatternInterface.Toggle) is IToggleProvider toggleProvider)
            {
                toggleProvider.Toggle();
            }
            else if (element is ComboBoxItem comboBoxItem)
            {
                comboBoxItem.IsSelected = true;
                if (ItemsControl.ItemsControlFromItemContainer(comboBoxItem) is ComboBox comboBox)
                {
                    comboBox.IsDropDownOpen = false;
                }
            }
            else if (peer?.GetPattern(PatternInterface.SelectionItem) is ISelectionItemProvider selectionItemProvider)
            {
                selectionItemProvider.Select();
            }
            else if (peer?.GetPattern(PatternInterface.ExpandCollapse) is IExpandCollapseProvider expandCollapseProvider)
            {
                expandCollapseProvider.Expand();
            }
            else
            {
                element.Focus();
            }
        }

        #endregion
    }
}
