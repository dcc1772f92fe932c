/*
 * Sets size-dependent property values on named elements inside the FrameworkElement the behavior
 * is attached to. Size changes trigger EvaluateConditions, and so do state, visibility, focus and
 * activation changes when the element is a Window. EvaluateConditions works out a size and picks
 * the first entry in ConditionalVisualStates whose Valid returns true. It then applies that
 * entry's setters, so list order decides precedence. Nothing is reverted when a condition stops
 * matching.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interactivity;
using System.Windows.Interop;
using System.Windows.Markup;
using Screen = System.Windows.Forms.Screen;

namespace Pharmacy.Presentation.Shell.Behaviors
{
    /// <summary>
    /// Defines the <see cref="SizeBasedVisualStatesBehavior" />.
    /// </summary>
    [ContentProperty(ConditionalVisualStatesProperty)]
    public class SizeBasedVisualStatesBehavior : Behavior<FrameworkElement>
    {
        #region Attributes

        /// <summary>
        /// Given to ContentProperty, so conditions written as XAML children of the behavior go into
        /// ConditionalVisualStates.
        /// </summary>
        public const string ConditionalVisualStatesProperty = "ConditionalVisualStates";
        private readonly ObservableCollection<SizeBasedVisualStateConditionBase> _conditionalVisualStates;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Gets the ConditionalVisualStates.
        /// </summary>

        public ObservableCollection<SizeBasedVisualStateConditionBase> ConditionalVisualStates
        {
            get
            {
                return _conditionalVisualStates;
            }
        }

        #endregion Properties

        #region Constructors

        public SizeBasedVisualStatesBehavior()
        {
            _conditionalVisualStates = new ObservableCollection<SizeBasedVisualStateConditionBase>();
        }

        #endregion Constructors

        #region Method

        protected override void OnAttached()
        {
            // In the designer no handlers are attached and no values are applied.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            base.OnAttached();

            if (AssociatedObject is Window)
            {
                var window = AssociatedObject as Window;
                // A Window is also re-evaluated on these events, so a maximized window is measured
                // again against its screen.
                window.StateChanged += WindowStateChanged;
                window.IsVisibleChanged += WindowIsVisibleChanged;
                window.GotFocus += WindowGotFocus;
                window.Activated += WindowActivated;
            }
            AssociatedObject.SizeChanged += AssociatedObjectSizeChanged;

            // Applies the matching condition once at attach, before any size event arrives.
            EvaluateConditions();
        }

        private void WindowActivated(object sender, System.EventArgs e)
        {
            EvaluateConditions();
        }

        private void WindowGotFocus(object sender, RoutedEventArgs e)
        {
            EvaluateConditions();
        }

        private void WindowIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            EvaluateConditions();
        }

        private void WindowStateChanged(object sender, System.EventArgs e)
        {
            EvaluateConditions();
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SizeChanged -= AssociatedObjectSizeChanged;
            if (AssociatedObject is Window)
            {
                var window = AssociatedObject as Window;
                window.StateChanged -= WindowStateChanged;
                window.IsVisibleChanged -= WindowIsVisibleChanged;
                window.GotFocus -= WindowGotFocus;
                window.Activated -= WindowActivated;
            }
        }

        private void AssociatedObjectSizeChanged(object sender, SizeChangedEventArgs e)
        {
            EvaluateConditions();
        }

        private void EvaluateConditions()
        {
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                return;

            Size? size = default(Size?);
            if (AssociatedObject is Window)
            {
                Window testObj = AssociatedObject as Window;
                // When the window is maximized, the screen's working area is used instead of
                // ActualWidth and ActualHeight, converted from device pixels to device-independent
                // units. Example: a 1920x1040 working area at 150% scaling gives M11 = M22 =
                // 1/1.5, so the size is 1280x693.3.
                if (testObj.WindowState == WindowState.Maximized)
                {
                    var screen = Screen.FromHandle(new WindowInteropHelper(testObj).Handle);
                    double scaleX = 1.0, scaleY = 1.0;
                    var source = PresentationSource.FromVisual(testObj);
                    // Without a presentation source the scale stays 1.0, and the raw pixel size is
                    // used.
                    if (source != null && source.CompositionTarget != null)
                    {
                        var fromDevice = source.CompositionTarget.TransformFromDevice;
                        scaleX = fromDevice.M11;
                        scaleY = fromDevice.M22;
                    }
                    size = new Size(screen.WorkingArea.Width * scaleX, screen.WorkingArea.Height * scaleY);
                }
            }
            // Elements that are not windows, and windows that are not maximized, use their
            // rendered size.
            if (!size.HasValue)
                size = new Size(AssociatedObject.ActualWidth, AssociatedObject.ActualHeight);

            // Get the first visual state condition that evaluates the size to true.
            SizeBasedVisualStateConditionBase firstMatchingVisualStatsCondition = ConditionalVisualStates.FirstOrDefault(s => s.Valid(size.Value));

            // When no condition matches, all current values stay as they are.
            if (firstMatchingVisualStatsCondition == null)
                return;

            foreach (var item in firstMatchingVisualStatsCondition.Actions)
            {
                // Names that don't resolve to a DependencyObject are skipped without error.
                var elmnt = AssociatedObject.FindName(item.ExtendedTargetName) as DependencyObject;
                if (elmnt != null)
                    elmnt.SetValue(item.Property, item.Value);
            }
        }

        #endregion Method
    }
}
