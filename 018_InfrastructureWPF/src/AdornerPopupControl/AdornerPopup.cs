using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.SmartAdornerPanelControl;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Infrastructure.WPF.AdornerPopupControl
{
    /// <summary>
    /// Represents an AdornerPopup control (derived from the Popup control). 
    /// This control has the advantage that it places itself inside an Adorner: 
    /// this way, the control renders on top of the window in which it's defined. 
    /// Normally, this is also possible using a regular popup, but only by 
    /// limiting certain features - like acrylic blur. 
    /// 
    /// The control includes the following extra functionality beyond the one of a regular Popup control: 
    /// 
    /// 1. There is always a default style avaialble, so the control is pre-styled (can be overriden); 
    /// 2. When StaysOpen is set to false (default), clicking anywhere in the parent window outside the popup WILL close the popup; 
    /// 3. Added a RestrictToAvailableSpace property, used to restrict the control to the available size on its parent window, if the popup is bigger. Particularly useful when the popup is bigger than its parent window and/or has a scrollviewer inside it; 
    /// 4. Added an IsOpenChanged routed event; 
    /// 5. Added OpenAnimation and CloseAnimation properties, which can be used to animate the Popup while is opening and closing. 
    /// </summary>
    [ContentProperty("Child")]
    public class AdornerPopup : Control
    {
        #region Private Fields

        public static readonly DependencyProperty AdornerPlacementTargetProperty =
            DependencyProperty.Register("AdornerPlacementTarget", typeof(FrameworkElement), typeof(AdornerPopup),
            new PropertyMetadata(null, (o, args) => ((AdornerPopup)o).AdornerPlacementTargetPropertyChanged(o, args)));

        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool),
            typeof(AdornerPopup), new PropertyMetadata(false, (o, args) => ((AdornerPopup)o).IsOpenPropertyChanged(o, args)));

        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register("Child",
            typeof(FrameworkElement), typeof(AdornerPopup),
            new PropertyMetadata(null, (o, args) => ((AdornerPopup)o).ChildPropertyChanged(o, args)));

        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement",
            typeof(PlacementMode), typeof(AdornerPopup),
            new PropertyMetadata(PlacementMode.Absolute, (o, args) => ((AdornerPopup)o).PlacementPropertyChanged(o, args)));

        public static readonly DependencyProperty StaysOpenProperty = DependencyProperty.Register("StaysOpen",
            typeof(bool), typeof(AdornerPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty AlignmentProperty =
            DependencyProperty.Register("Alignment", typeof(Position), typeof(AdornerPopup),
            new PropertyMetadata(Position.Top, (o, args) => ((AdornerPopup)o).AlignmentPropertyChanged(o, args)));

        public static readonly DependencyProperty OpenAnimationProperty = DependencyProperty.Register("OpenAnimation",
            typeof(Storyboard), typeof(AdornerPopup), new PropertyMetadata(null));

        public static readonly DependencyProperty CloseAnimationProperty = DependencyProperty.Register("CloseAnimation",
            typeof(Storyboard), typeof(AdornerPopup), new PropertyMetadata(null));

        public static readonly DependencyProperty IsClosingProperty = DependencyProperty.Register("IsClosing",
            typeof(bool), typeof(AdornerPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty RestrictToAvailableSpaceProperty =
            DependencyProperty.Register("RestrictToAvailableSpace", typeof(bool), typeof(AdornerPopup),
            new PropertyMetadata(false, (o, args) => ((AdornerPopup)o).RestrictToAvailableSpacePropertyChanged(o, args)));

        public static readonly RoutedEvent IsOpenChangedEvent = EventManager.RegisterRoutedEvent("IsOpenChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AdornerPopup));

        private AdornerLayer _adornerLayer;
        private Window _parentWindow;
        /// <summary>
        /// Set when a left press reaches the window and cleared on release.
        /// </summary>
        private bool _parentWindowClicked;
        /// <summary>
        /// Set when a left press reaches the child and cleared on release.
        /// </summary>
        private bool _popupClicked;

        #endregion

        static AdornerPopup()
        {
            // Makes the control pick up the default style keyed on its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdornerPopup),
                new FrameworkPropertyMetadata(typeof(AdornerPopup)));
        }

        #region Properties

        /// <summary>
        /// Gets or sets whether the popup's size and position should be restricted 
        /// to remain within the bounds of the parent window. This property is useful 
        /// for ensuring reachability of the popup when shown near the window boundaries
        /// or when its size may not fit within the parent window.
        /// </summary>
        public bool RestrictToAvailableSpace
        {
            get => (bool)GetValue(RestrictToAvailableSpaceProperty);
            set => SetValue(RestrictToAvailableSpaceProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the popup is currently in the process of closing
        /// and playing its close animation (if any).
        /// </summary>
        public bool IsClosing
        {
            get => (bool)GetValue(IsClosingProperty);
            set => SetValue(IsClosingProperty, value);
        }

        /// <summary>
        /// Gets or sets the storyboard animation that plays when the popup is closing.
        /// </summary>
        public Storyboard CloseAnimation
        {
            get => (Storyboard)GetValue(CloseAnimationProperty);
            set => SetValue(CloseAnimationProperty, value);
        }

        /// <summary>
        /// Gets or sets the storyboard animation that plays when the popup is opening.
        /// </summary>
        public Storyboard OpenAnimation
        {
            get => (Storyboard)GetValue(OpenAnimationProperty);
            set => SetValue(OpenAnimationProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the popup should remain open even when the user 
        /// clicks outside of it or the parent window.
        /// </summary>
        public bool StaysOpen
        {
            get => (bool)GetValue(StaysOpenProperty);
            set => SetValue(StaysOpenProperty, value);
        }

        /// <summary>
        /// The side of the target element where the Popup will be aligned.
        /// </summary>
        public PlacementMode Placement
        {
            get => (PlacementMode)GetValue(PlacementProperty);
            set => SetValue(PlacementProperty, value);
        }

        /// <summary>
        /// Use Placement
        /// </summary>
        public Position Alignment
        {
            get => (Position)GetValue(AlignmentProperty);
            set => SetValue(AlignmentProperty, value);
        }

        /// <summary>
        /// Created by CreateAdornerPopup on each opening and null again once a close completes.
        /// </summary>
        protected SmartAdornerPanelControl.AdornerElement AdornerPopupRoot { get; set; }

        /// <summary>
        /// Gets or sets the FrameworkElement to which the popup will be aligned and positioned.
        /// It can be absolutely any FrameworkElement, even a control that is supposed to be hosted
        /// inside the popup.
        /// </summary>
        public FrameworkElement AdornerPlacementTarget
        {
            get => (FrameworkElement)GetValue(AdornerPlacementTargetProperty);
            set => SetValue(AdornerPlacementTargetProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the popup is open and visible.
        /// Can also be set to False to close it.
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Gets or sets the child element displayed inside the popup. Can either be a regular control 
        /// or a controle with its own popup functionality. A default look for this control is provided in
        /// the AdornerPopup.xaml file.
        /// </summary>
        public FrameworkElement Child
        {
            get => (FrameworkElement)GetValue(ChildProperty);
            set => SetValue(ChildProperty, value);
        }
        #endregion

        /// <summary>
        /// Raised when the popup has closed.
        /// </summary>
        public event EventHandler<EventArgs> Closed;

        protected void RaiseClosed(EventArgs e)
        {
            // Copying the delegate first means a handler removed concurrently cannot leave a null
            // reference between the check and the call.
            var handler = Closed;
            handler?.Invoke(this, e);
        }

        public event EventHandler<EventArgs> Closing;

        protected void RaiseClosing(EventArgs e)
        {
            var handler = Closing;
            handler?.Invoke(this, e);
        }

        #region Private Methods

        /// <summary>
        /// Changing the target while open closes and reopens the popup so it follows the new
        /// target.
        /// </summary>
        private void AdornerPlacementTargetPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (IsOpen)
            {
                // Close may start the close animation. In that case Open sees IsClosing and resets
                // IsOpen to false.
                Close();
                Open();
            }
        }
        private void RestrictToAvailableSpacePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            UpdatePosition();
        }
        private void PlacementPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (AdornerPopupRoot != null)
            {
                // Keeps the live root's placement in step with this control and repositions it
                // immediately.
                AdornerPopupRoot.Placement = (PlacementMode)args.NewValue;
                AdornerPopupRoot.UpdatePosition();
            }
        }
        private void AlignmentPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
        }
        private void IsOpenPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if ((bool)args.NewValue)
            {
                Open();
            }
            else
            {
                Close();
            }
        }
        protected void Open()
        {
            if (_parentWindow == null)
            {
                _parentWindow = UI.TryFindParent<Window>(this);
            }

            // While a close animation is still playing, a request to open is refused and IsOpen is
            // put back to false. SetCurrentValue is used so a binding on IsOpen is kept rather
            // than replaced by a local value.
            if (IsClosing)
            {
                this.SetCurrentValue(IsOpenProperty, false);
                return;
            }

            // Without a target or a child there is nothing to place, so the open request is
            // undone.
            if (AdornerPlacementTarget == null)
            {
                this.SetCurrentValue(IsOpenProperty, false);
                return;
            }

            if (Child == null)
            {
                this.SetCurrentValue(IsOpenProperty, false);
                return;
            }

            // Before the window has loaded there is no adorner layer to draw in, so opening waits
            // for Loaded. The handler is removed before it is added so that repeated open requests
            // leave a single subscription.
            if (!_parentWindow.IsLoaded)
            {
                _parentWindow.Loaded -= ParentWindowLoaded;
                _parentWindow.Loaded += ParentWindowLoaded;
                return;
            }

            if (AdornerPopupRoot == null)
            {
                CreateAdornerPopup();
            }

            // Guards against creation leaving either the root or the layer unset.
            if (AdornerPopupRoot == null || _adornerLayer == null)
            {
                return;
            }

            // The root is added to the adorner layer on each opening and removed again in Close.
            _adornerLayer.Add(AdornerPopupRoot);

            UpdatePosition();

            // open the popup with the OpenAnimation, if any: when OpenAnimation is null the popup just shows without playing any storyboard animation
            Child.RenderTransform = new ScaleTransform();
            if (OpenAnimation != null && Child != null)
            {
                // The storyboard is started with Child as its target, after Child has been given a
                // fresh ScaleTransform that the storyboard can animate.
                OpenAnimation.Begin(Child);
            }
        }
        private void CreateAdornerPopup()
        {
            // The adorner layer comes from the first AdornerDecorator under the window that hosts
            // this control.
            _adornerLayer = UI.GetVisualDescendent<AdornerDecorator>(_parentWindow).AdornerLayer;

            _parentWindow.SizeChanged += ParentWindowSizeChanged;
            AdornerPlacementTarget.LayoutUpdated += AdornerPlacementTargetLayoutUpdated;

            // Click-outside detection is hooked only when StaysOpen is false at the moment the
            // root is created.
            if (!StaysOpen)
            {
                _parentWindow.PreviewMouseLeftButtonDown += ParentWindowPreviewMouseLeftButtonDown;
                _parentWindow.PreviewMouseLeftButtonUp += ParentWindowPreviewMouseLeftButtonUp;

                Child.PreviewMouseLeftButtonDown += ChildPreviewMouseLeftButtonDown;
            }


            // A new root is created on each opening and released again when the close completes.
            AdornerPopupRoot = new AdornerElement(AdornerPlacementTarget, _adornerLayer)
            {
                Child = Child,
                Placement = Placement
            };

            // setting the same DataContext to the AdornerPopupRoot as in the rest of the popup! Otherwise, we'd lose DataContext inheritance... 
            // The adorner is not part of this control's logical tree, so both the Adorner and the child are bound to this control's data context
            var dataContextBindings = new Binding("DataContext") { Source = this };
            // The same binding object is applied to both the root and the child, with this control
            // as the source.
            AdornerPopupRoot.SetBinding(DataContextProperty, dataContextBindings);
            Child.SetBinding(DataContextProperty, dataContextBindings);
        }
        private void ParentWindowLoaded(object sender, RoutedEventArgs e)
        {
            (sender as Window).Loaded -= ParentWindowLoaded;
            // Reopens only if IsOpen is still true when the window finishes loading and no adorner
            // layer has been picked up yet.
            if (_adornerLayer == null && IsOpen)
            {
                Open();
            }
        }
        public void UpdatePosition()
        {
            // used the MaxHeight property of the control for changing the position of the contents of the popup - whole thing relies on the fact that our 
            // default style for the control is always the same! This method will need to be refactored if we are going to use a control template that isn't the 
            // same as the one I am using: restricting the available width or height might not be viewed as min width or height, or 
            // width or height at all by another control template. This is the proper thgin to break this ws=hole control and I should make sure to avoid it, 
            // Mostly because a popup without restricting its position is useles.
            if (IsOpen)
            {
                if (Child != null && AdornerPlacementTarget != null && _parentWindow != null && AdornerPopupRoot != null)
                {
                    if (RestrictToAvailableSpace)
                    {
                        // Positions are measured against the window's first visual descendant, its
                        // root content.
                        var visual = UI.GetVisualDescendent<UIElement>(_parentWindow);
                        Point pt;
                        try
                        {
                            pt = AdornerPlacementTarget.TranslatePoint(new Point(0, 0), visual);
                        }
                        catch (InvalidOperationException)
                        {
                            // the target can no longer be translated to the window (e.g. it was removed while animating): close without animation
                            Close(true);
                            this.SetCurrentValue(IsOpenProperty, false);
                            return;
                        }

                        // work out the space left between the target and the window edge in the direction the popup opens to, 
                        // so its maximum height or width can be restricted. 
                        // MaxHeight or MaxWidth must be honoured by the control template for this to work.
                        double maxHeight = double.NaN;
                        double maxWidth = double.NaN;
                        switch (Placement)
                        {
                            case PlacementMode.Top:
                                // Top: the height limit is the distance from the window top to the
                                // target. For example, a target at Y=120 allows 120. The width
                                // limit is the space to the right of the target's left edge.
                                maxHeight = pt.Y;
                                maxWidth = visual.RenderSize.Width - pt.X;
                                break;
                            case PlacementMode.Left:
                                maxHeight = visual.RenderSize.Height - pt.Y;
                                maxWidth = pt.X;
                                break;
                            case PlacementMode.Right:
                                maxHeight = visual.RenderSize.Height - pt.Y;
                                // Right: the space past the target's right edge. For example, a
                                // 1000 wide window, a target at X=300 and a target width of 100
                                // give 1000-300-100=600.
                                maxWidth = visual.RenderSize.Width - pt.X - AdornerPlacementTarget.ActualWidth;
                                break;
                            case PlacementMode.Bottom:
                                // Bottom: the space below the target. For example, an 800 high
                                // window, a target at Y=120 and a target height of 40 give
                                // 800-120-40=640.
                                maxHeight = visual.RenderSize.Height - pt.Y - AdornerPlacementTarget.ActualHeight;
                                maxWidth = visual.RenderSize.Width - pt.X;
                                break;
                            // Center leaves both limits NaN. NaN >= 0 is false, so the child's
                            // limits are left as they are.
                            case PlacementMode.Center:
                                break;
                            default:
                                // Absolute (the default) and the other modes do not open towards a
                                // side, so, as for Center, both limits are left NaN.
                                break;
                        }

                        // check MaxHeight/MaxWidth in min & max width
                        if (maxHeight >= 0 && Math.Abs(Child.MaxHeight - maxHeight) > 0.01)
                        {
                            Child.MaxHeight = maxHeight;
                        }

                        if (maxWidth >= 0 && Math.Abs(Child.MaxWidth - maxWidth) > 0.01)
                        {
                            Child.MaxWidth = maxWidth;
                        }
                    }
                }
            }
        }
        private void AdornerPlacementTargetLayoutUpdated(object sender, EventArgs e)
        {
            UpdatePosition();
        }
        private void ParentWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// Close the popup.
        /// </summary>
        /// <param name="skipAnimation">when close() is called again when the popup is closing</param>
        protected void Close(bool skipAnimation = false)
        {
            // Only the animated path raises Closing and sets IsClosing. Cleanup is deferred until
            // the storyboard completes and calls back with skipAnimation true.
            if (CloseAnimation != null && !skipAnimation && Child != null && AdornerPopupRoot != null)
            {
                IsClosing = true;
                RaiseClosing(EventArgs.Empty);

                // must clone tke Storyboard first, as the same Storyboard cannot be used again
                CloseAnimation = CloseAnimation.Clone();
                // The clone was stored back into CloseAnimation, so the handler is attached to the
                // same instance that CloseAnimationCompleted later detaches from.
                CloseAnimation.Completed += CloseAnimationCompleted;
                CloseAnimation.Begin(Child);
            }
            else
            {
                if (_adornerLayer != null && AdornerPopupRoot != null)
                {
                    _adornerLayer.Remove(AdornerPopupRoot);
                    AdornerPopupRoot.Child = null;
                }
                AdornerPopupRoot = null;
                if (_parentWindow != null)
                {
                    _parentWindow.SizeChanged -= ParentWindowSizeChanged;
                }
                if (AdornerPlacementTarget != null)
                {
                    AdornerPlacementTarget.LayoutUpdated -= AdornerPlacementTargetLayoutUpdated;
                }

                // Mirrors the subscription condition in CreateAdornerPopup.
                if (!StaysOpen && _parentWindow != null)
                {
                    _parentWindow.PreviewMouseLeftButtonDown -= ParentWindowPreviewMouseLeftButtonDown;
                    _parentWindow.PreviewMouseLeftButtonUp -= ParentWindowPreviewMouseLeftButtonUp;
                }

                if (Child != null)
                {
                    UninstallChild(Child);
                }

                // Clearing IsClosing lets a later Open proceed. Closed is raised on every
                // completed close, animated or not.
                IsClosing = false;
                RaiseClosed(EventArgs.Empty);
            }
        }
        private void CloseAnimationCompleted(object sender, EventArgs e)
        {
            // Detaches first so that a later clone-and-begin does not find a stale handler.
            CloseAnimation.Completed -= CloseAnimationCompleted;
            Close(true);
        }
        private void UninstallChild(FrameworkElement child)
        {
            child.PreviewMouseLeftButtonDown -= ChildPreviewMouseLeftButtonDown;
        }

        private void ParentWindowPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The popup closes only when the press began in the window and not on the child.
            // Window handlers run for every press, including presses on the child, because preview
            // events tunnel from the window down. The child handler marks presses inside the
            // popup.
            if (_parentWindowClicked && !_popupClicked && !StaysOpen)
            {
                this.SetCurrentValue(IsOpenProperty, false);
            }
            // Both flags are reset on every release, so one press never carries over into the next
            // click.
            _popupClicked = false;
            _parentWindowClicked = false;
        }
        private void ChildPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _popupClicked = true;
        }
        private void ParentWindowPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _parentWindowClicked = true;
        }
        private void ChildPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var oldChild = (FrameworkElement)args.OldValue;
            // Replacing an existing child closes the popup. Setting the first child, when the old
            // value is null, does not.
            if (oldChild != null)
            {
                UninstallChild(oldChild);
                this.SetCurrentValue(IsOpenProperty, false);
            }

            var newChild = (FrameworkElement)args.NewValue;
            if (AdornerPopupRoot != null)
            {
                // A live root is given the new child directly. No click handler is attached to it
                // here.
                AdornerPopupRoot.Child = newChild;
            }
        }
        #endregion

        #region IsOpenChanged event
        public event RoutedEventHandler IsOpenChanged
        {
            add => AddHandler(IsOpenChangedEvent, value);
            remove => RemoveHandler(IsOpenChangedEvent, value);
        }

        /// <summary>
        /// Raises IsOpenChanged as a bubbling routed event from this control.
        /// </summary>
        protected void RaiseIsOpenChangedEvent()
        {
            var newEventArgs = new RoutedEventArgs(IsOpenChangedEvent);
            RaiseEvent(newEventArgs);
        }
        #endregion
    }
}
