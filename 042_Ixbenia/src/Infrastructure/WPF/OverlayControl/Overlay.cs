/*
 * Attaches a styled adorner to a FrameworkElement through attached properties. Setting Style wires
 * mouse and focus handlers, and those handlers flip IsVisible. The change callback of IsVisible
 * then adds or removes an OverlayVisualAdorner in the element's adorner layer. The live adorner is
 * kept per element in the private Visual property so it can be found and removed later. Each
 * change to Style, ShowOnMouseOver or ShowOnFocus detaches all handlers first and then re-attaches
 * the ones the flags call for, so repeated changes do not stack duplicate handlers.
 */
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.OverlayControl
{
    public static class Overlay
    {
        /// <summary>
        /// The style applied to the adorner's inner Control. A non-null value turns the overlay on
        /// for the element; null leaves it with no mouse or focus handlers and no adorner.
        /// </summary>
        public static readonly DependencyProperty StyleProperty =
            DependencyProperty.RegisterAttached("Style", typeof(Style), typeof(Overlay), new PropertyMetadata(default(Style), StylePropertyChanged));

        /// <summary>
        /// Holds the adorner currently in the layer for this element, or null. ShowOverlayVisual
        /// sets it and HideOverlayVisual reads and clears it.
        /// </summary>
        private static readonly DependencyProperty VisualProperty =
            DependencyProperty.RegisterAttached("Visual", typeof(OverlayVisualAdorner), typeof(Overlay), new PropertyMetadata(default(OverlayVisualAdorner)));

        /// <summary>
        /// Both flags default to true, so an element with only a Style set shows the overlay on
        /// mouse-over and on focus.
        /// </summary>
        public static readonly DependencyProperty ShowOnMouseOverProperty =
            DependencyProperty.RegisterAttached("ShowOnMouseOver", typeof(bool), typeof(Overlay), new PropertyMetadata(true, ShowOnMouseOverPropertyChanged));

        public static readonly DependencyProperty ShowOnFocusProperty =
            DependencyProperty.RegisterAttached("ShowOnFocus", typeof(bool), typeof(Overlay), new PropertyMetadata(true, ShowOnFocusPropertyChanged));

        /// <summary>
        /// Driven by the mouse and focus handlers, and it can also be set or bound directly. Only a
        /// real change in value runs the callback, so setting true twice adds one adorner.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(Overlay), new PropertyMetadata(false, IsVisiblePropertyChanged));

        private static readonly DependencyProperty GlobalKeyEventHandlerProperty =
            DependencyProperty.RegisterAttached("GlobalKeyEventHandler", typeof(KeyEventHandler), typeof(Overlay), new PropertyMetadata(default(KeyEventHandler)));


        /// <summary>
        /// Optional DataContext for the adorner. When it has neither a value nor a binding, the
        /// adorner takes the element's own DataContext instead; see ShowOverlayVisual.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty =
           DependencyProperty.RegisterAttached("DataContext", typeof(object), typeof(Overlay), new PropertyMetadata(default(object)));

        
        /// <summary>
        /// The handler set depends on the flag, so the handlers are rebuilt from scratch. The same
        /// reasoning applies to ShowOnFocus below.
        /// </summary>
        private static void ShowOnMouseOverPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var overlayedElement = (FrameworkElement) dependencyObject;
            PerformCleanup(overlayedElement);
            SetupOverlay(overlayedElement);
        }

        private static void ShowOnFocusPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var overlayedElement = (FrameworkElement)dependencyObject;
            PerformCleanup(overlayedElement);
            SetupOverlay(overlayedElement);
        }

        private static void IsVisiblePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            ToggleOverlay(dependencyObject, dependencyPropertyChangedEventArgs);
        }

        /// <summary>
        /// Handlers are rebuilt only for a non-null style. A null style therefore leaves the
        /// element with no handlers.
        /// </summary>
        private static void StylePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var overlayedElement = (FrameworkElement) dependencyObject;
            PerformCleanup(overlayedElement);

            if (dependencyPropertyChangedEventArgs.NewValue != null)
            {
                SetupOverlay(overlayedElement);
            }

            // If the overlay is showing, the old adorner still carries the old style, so it is
            // removed and rebuilt. When the new style is null, ShowOverlayVisual returns early and
            // the overlay simply disappears.
            if (GetIsVisible(overlayedElement))
            {
                HideOverlayVisual(overlayedElement);
                ShowOverlayVisual(overlayedElement);
            }
        }

        /// <summary>
        /// true adds the adorner and false removes it. The two checks are mutually exclusive, so
        /// exactly one branch runs.
        /// </summary>
        private static void ToggleOverlay(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var overlayedElement = (FrameworkElement) dependencyObject;

            if ((bool) dependencyPropertyChangedEventArgs.NewValue)
            {
                ShowOverlayVisual(overlayedElement);
            }

            if (!(bool) dependencyPropertyChangedEventArgs.NewValue)
            {
                HideOverlayVisual(overlayedElement);
            }
        }

        /// <summary>
        /// Called only after PerformCleanup, so each handler ends up attached at most once.
        /// </summary>
        private static void SetupOverlay(FrameworkElement overlayedElement)
        {
            if (GetShowOnMouseOver(overlayedElement))
            {
                overlayedElement.MouseEnter += OverlayedElementMouseEnter;
                overlayedElement.MouseLeave += OverlayedElementMouseLeave;
            }

            if (GetShowOnFocus(overlayedElement))
                overlayedElement.GotFocus += OverlayedElementGotFocus;
            // LostFocus is attached whatever ShowOnFocus says. Losing focus therefore hides the
            // overlay even when it was shown by the mouse.
            overlayedElement.LostFocus += OverlayedElementLostFocus;
        }

        private static void OverlayedElementLostFocus(object sender, RoutedEventArgs e)
        {
            var overlayedElement = (FrameworkElement) sender;
            SetIsVisible(overlayedElement, false);
        }

        private static void OverlayedElementGotFocus(object sender, RoutedEventArgs e)
        {
            SetIsVisible((UIElement)sender, true);
        }

        /// <summary>
        /// Leaving with the mouse keeps the overlay while the element is focused and ShowOnFocus is
        /// on. Without this check, a focused element would lose its focus overlay whenever the
        /// pointer moved away.
        /// </summary>
        private static void OverlayedElementMouseLeave(object sender, MouseEventArgs e)
        {
            var overlayedElement = (FrameworkElement) sender;

            // IsFocused means logical focus on this element itself; a focused child does not
            // count.
            if (GetShowOnFocus(overlayedElement) && overlayedElement.IsFocused)
                return;

            SetIsVisible(overlayedElement, false);
        }

        /// <summary>
        /// No overlay is shown on enter while this element holds mouse capture.
        /// </summary>
        private static void OverlayedElementMouseEnter(object sender, MouseEventArgs e)
        {
            if (!((UIElement)sender).IsMouseCaptured)
                SetIsVisible((UIElement)sender, true);
        }

        /// <summary>
        /// Removing a handler that was never attached has no effect, so this is safe to run before
        /// any setup.
        /// </summary>
        private static void PerformCleanup(FrameworkElement overlayedElement)
        {
            overlayedElement.MouseEnter -= OverlayedElementMouseEnter;
            overlayedElement.MouseLeave -= OverlayedElementMouseLeave;
            overlayedElement.GotFocus -= OverlayedElementGotFocus;
            overlayedElement.LostFocus -= OverlayedElementLostFocus;

            // If a Window is returned and a key handler was stored on the element, that handler is
            // also taken off the window's PreviewKeyUp.
            var window = UI.GetAncestor<Window>(overlayedElement);
            if (window != null)
            {
                var globalKeyEventHandler = GetGlobalKeyEventHandler(overlayedElement);

                if (globalKeyEventHandler != null)
                    window.PreviewKeyUp -= globalKeyEventHandler;
            }
        }

        /// <summary>
        /// Nothing is shown until the element has an adorner layer above it and a Style. Until then
        /// IsVisible can be true while no adorner exists.
        /// </summary>
        private static void ShowOverlayVisual(FrameworkElement overlayedElement)
        {
            var layer = AdornerLayer.GetAdornerLayer(overlayedElement);

            if (layer == null)
                return;

            var style = GetStyle(overlayedElement);

            if (style == null)
                return;

            // The adorner is recorded before it is added so HideOverlayVisual can find it later.
            var adorner = new OverlayVisualAdorner(overlayedElement, style);
            SetVisual(overlayedElement, adorner);

            // The adorner binds to the element's DataContext only when Overlay.DataContext is null
            // and not bound. For example, an element with DataContext = vm and no overlay context
            // gives the adorner vm. An element whose Overlay.DataContext is bound, even to null,
            // makes the adorner follow that attached value.
            var dataContextBinding = GetDataContext(overlayedElement) == null && System.Windows.Data.BindingOperations.GetBindingExpression(overlayedElement, DataContextProperty) == null
                ? new System.Windows.Data.Binding ("DataContext") { Source = overlayedElement }
                : new System.Windows.Data.Binding() { Path = new PropertyPath("(0)", DataContextProperty), Source = overlayedElement };
            adorner.SetBinding(FrameworkElement.DataContextProperty, dataContextBinding);

            // Added last, after style and DataContext are in place.
            layer.Add(adorner);
        }

        /// <summary>
        /// Does nothing when no adorner is stored, so repeated hides are harmless.
        /// </summary>
        private static void HideOverlayVisual(FrameworkElement overlayedElement)
        {
            var adorner = GetVisual(overlayedElement);

            if (adorner == null)
                return;

            // The layer is found through the adorner's visual parent, not looked up again from the
            // element. This works even if the element's layer would now resolve differently.
            if (VisualTreeHelper.GetParent(adorner) is AdornerLayer layer)
                layer.Remove(adorner);

            // Clearing the reference lets the next show create a fresh adorner.
            SetVisual(overlayedElement, null);
        }

        public static void SetStyle(UIElement element, Style value)
        {
            element.SetValue(StyleProperty, value);
        }


        public static Style GetStyle(UIElement element)
        {
            return (Style) element.GetValue(StyleProperty);
        }

        private static void SetVisual(UIElement element, OverlayVisualAdorner value)
        {
            element.SetValue(VisualProperty, value);
        }

        private static OverlayVisualAdorner GetVisual(UIElement element)
        {
            return (OverlayVisualAdorner) element.GetValue(VisualProperty);
        }

        public static void SetShowOnMouseOver(UIElement element, bool value)
        {
            element.SetValue(ShowOnMouseOverProperty, value);
        }

        public static bool GetShowOnMouseOver(UIElement element)
        {
            return (bool) element.GetValue(ShowOnMouseOverProperty);
        }

        public static void SetShowOnFocus(UIElement element, bool value)
        {
            element.SetValue(ShowOnFocusProperty, value);
        }

        public static bool GetShowOnFocus(UIElement element)
        {
            return (bool) element.GetValue(ShowOnFocusProperty);
        }

        public static void SetIsVisible(UIElement element, bool value)
        {
            element.SetValue(IsVisibleProperty, value);
        }

        public static bool GetIsVisible(UIElement element)
        {
            return (bool) element.GetValue(IsVisibleProperty);
        }

        private static void SetGlobalKeyEventHandler(UIElement element, KeyEventHandler value)
        {
            element.SetValue(GlobalKeyEventHandlerProperty, value);
        }

        private static KeyEventHandler GetGlobalKeyEventHandler(UIElement element)
        {
            return (KeyEventHandler) element.GetValue(GlobalKeyEventHandlerProperty);
        }

        
        public static void SetDataContext(UIElement element, object value)
        {
            element.SetValue(DataContextProperty, value);
        }

        
        public static object GetDataContext(UIElement element)
        {
            return element.GetValue(DataContextProperty);
        }
    }
}
