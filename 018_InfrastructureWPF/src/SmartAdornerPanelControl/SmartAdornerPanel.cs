/*
 * Shows a Child element as a popup-like layer in the parent window's AdornerLayer, placed relative
 * to PlacementTarget or centred in the window, with IsOpen as the single switch. Setting IsOpen
 * calls Open or Close. Open waits for the window to render, then builds an AdornerElement root and
 * binds its layout properties back to this control. Close tears the root down, optionally after a
 * close animation, then restores focus. Window mouse handlers share click flags to close on an
 * outside click unless StaysOpen is set. A modal mode dims and disables the window content
 * underneath.
 */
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
using System.Windows.Threading;
using Infrastructure.Common.Helpers;
using Infrastructure.WPF.Converters;
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.Navigation;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Infrastructure.WPF.SmartAdornerPanelControl
{
    /// <summary>
    /// XAML content placed inside the element is assigned to Child, the element that is shown in
    /// the adorner layer.
    /// </summary>
    [ContentProperty("Child")]
    public class SmartAdornerPanel : Control, ICloseable
    {
        #region Dependency Properties

        /// <summary>
        /// Element the panel is positioned against; changing it while open closes the panel without
        /// animation and reopens it, which rebuilds the root against the new target.
        /// </summary>
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget",
            typeof(FrameworkElement), typeof(SmartAdornerPanel), new PropertyMetadata(null,
                (o, args) => ((SmartAdornerPanel)o).PlacementTargetPropertyChanged(o, args)));

        /// <summary>
        /// Drives the whole lifecycle: true calls Open and false calls Close. Internal code resets
        /// it with SetCurrentValue so a binding on it survives.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen",
            typeof(Boolean), typeof(SmartAdornerPanel), new PropertyMetadata(false,
                (o, args) => ((SmartAdornerPanel)o).IsOpenPropertyChanged(o, args)));

        /// <summary>
        /// Content shown in the adorner. Replacing it detaches the old element's handlers and
        /// closes the panel.
        /// </summary>
        public static readonly DependencyProperty ChildProperty = DependencyProperty.Register("Child",
            typeof(FrameworkElement), typeof(SmartAdornerPanel), new PropertyMetadata(null,
                (o, args) => ((SmartAdornerPanel)o).ChildPropertyChanged(o, args)));

        /// <summary>
        /// Defaults to Bottom. It is bound into the root when not centred, and a change also pushes
        /// the value to an existing root directly.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement",
            typeof(PlacementMode), typeof(SmartAdornerPanel), new PropertyMetadata(PlacementMode.Bottom,
                (o, args) => ((SmartAdornerPanel)o).PlacementPropertyChanged(o, args)));

        /// <summary>
        /// Executed with this panel as parameter after the Closed event, once teardown has
        /// finished.
        /// </summary>
        public static readonly DependencyProperty ClosedCommandProperty = DependencyProperty.Register("ClosedCommand",
            typeof(ICommand), typeof(SmartAdornerPanel), new PropertyMetadata(null));

        /// <summary>
        /// Read when the root is created: false hooks the window and Child mouse handlers that
        /// close the panel on an outside click.
        /// </summary>
        public static readonly DependencyProperty StaysOpenProperty = DependencyProperty.Register("StaysOpen",
            typeof(Boolean), typeof(SmartAdornerPanel), new PropertyMetadata(false));

        /// <summary>
        /// Storyboard started on Child when opening; IsOpenChanged is raised only after it
        /// completes.
        /// </summary>
        public static readonly DependencyProperty OpenAnimationProperty = DependencyProperty.Register("OpenAnimation",
            typeof(Storyboard), typeof(SmartAdornerPanel), new PropertyMetadata(null));

        /// <summary>
        /// Storyboard started on Child before teardown; Close runs again without animation when it
        /// completes.
        /// </summary>
        public static readonly DependencyProperty CloseAnimationProperty = DependencyProperty.Register("CloseAnimation",
            typeof(Storyboard), typeof(SmartAdornerPanel), new PropertyMetadata(null));

        /// <summary>
        /// True only while a close animation is running; Close resets it once teardown is done.
        /// </summary>
        public static readonly DependencyProperty IsClosingProperty = DependencyProperty.Register("IsClosing",
            typeof(Boolean), typeof(SmartAdornerPanel), new PropertyMetadata(false));

        /// <summary>
        /// When true, UpdatePosition limits Child.MaxWidth and MaxHeight to the room left in the
        /// window; a change repositions immediately.
        /// </summary>
        public static readonly DependencyProperty RestrictToAvailableSpaceProperty = DependencyProperty.Register("RestrictToAvailableSpace",
            typeof(Boolean), typeof(SmartAdornerPanel), new PropertyMetadata(false,
                (o, args) => ((SmartAdornerPanel)o).RestrictToAvailableSpacePropertyChanged(o, args)));

        /// <summary>
        /// Only consulted for modal panels: when true, a CloseOverlappingPopups event is published
        /// as the modal root is built.
        /// </summary>
        public static readonly DependencyProperty SendCloseOverlapPopupEventProperty = DependencyProperty.Register("SendCloseOverlapPopupEvent",
            typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(true));

        /// <summary>
        /// Bubbling event raised after the open animation finishes (or at once without one) and
        /// again after close teardown.
        /// </summary>
        public static readonly RoutedEvent IsOpenChangedEvent =
            EventManager.RegisterRoutedEvent("IsOpenChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SmartAdornerPanel));

        /// <summary>
        /// Centres the panel over the window content instead of the target; a change while open
        /// rebuilds it without animation.
        /// </summary>
        public static readonly DependencyProperty ShowInWindowCenterProperty =
          DependencyProperty.Register("ShowInWindowCenter", typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(false,
            (o, args) => ((SmartAdornerPanel)o).ShowInWindowCenterPropertyChanged(o, args)));


        /// <summary>
        /// Combined with AdditionalHorizontalOffset through an AddConverter MultiBinding into the
        /// root's HorizontalOffset.
        /// </summary>
        public static readonly DependencyProperty HorizontalOffsetProperty =
          DependencyProperty.Register("HorizontalOffset", typeof(double), typeof(SmartAdornerPanel), new PropertyMetadata(0d));

        /// <summary>
        /// Second term of the horizontal offset MultiBinding, kept separate so code can adjust it
        /// without losing the base HorizontalOffset.
        /// </summary>
        public static readonly DependencyProperty AdditionalHorizontalOffsetProperty =
          DependencyProperty.Register("AdditionalHorizontalOffset", typeof(double), typeof(SmartAdornerPanel), new PropertyMetadata(0d));

        /// <summary>
        /// Forwarded to the root's CenterSyncronize property through a binding, only when the panel
        /// is not centred in the window.
        /// </summary>
        public static readonly DependencyProperty CenterSyncronizeProperty =
          DependencyProperty.Register("CenterSyncronize", typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(false));

        /// <summary>
        /// Read when the root is built: true adds a half-opaque black overlay and disables the
        /// window content beneath the panel.
        /// </summary>
        public static readonly DependencyProperty IsModalProperty =
          DependencyProperty.Register("IsModal", typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to true: after closing, focus goes to PlacementTarget when it has a focus
        /// scope, otherwise back to the element focused before opening.
        /// </summary>
        public static readonly DependencyProperty FocusPlacementTargetOnCloseProperty =
          DependencyProperty.Register("FocusPlacementTargetOnClose", typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(true));

        /// <summary>
        /// Only acts when FocusPlacementTargetOnClose is false; focus then moves to PlacementTarget
        /// through a deferred dispatcher call.
        /// </summary>
        public static readonly DependencyProperty FocusPlacementTargetAnyParentOnCloseProperty =
          DependencyProperty.Register("FocusPlacementTargetAnyParentOnClose", typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(false));


        public ICommand ClosedCommand
        {
            get => (ICommand)GetValue(ClosedCommandProperty);
            set => SetValue(ClosedCommandProperty, value);
        }

        public bool FocusPlacementTargetOnClose
        {
            get => (bool)GetValue(FocusPlacementTargetOnCloseProperty);
            set => SetValue(FocusPlacementTargetOnCloseProperty, value);
        }

        public bool FocusPlacementTargetAnyParentOnClose
        {
            get => (bool)GetValue(FocusPlacementTargetAnyParentOnCloseProperty);
            set => SetValue(FocusPlacementTargetAnyParentOnCloseProperty, value);
        }

        public bool IsModal
        {
            get => (bool)GetValue(IsModalProperty);
            set => SetValue(IsModalProperty, value);
        }

        public bool CenterSyncronize
        {
            get => (bool)GetValue(CenterSyncronizeProperty);
            set => SetValue(CenterSyncronizeProperty, value);
        }

        public double HorizontalOffset
        {
            get => (double)GetValue(HorizontalOffsetProperty);
            set => SetValue(HorizontalOffsetProperty, value);
        }

        public double AdditionalHorizontalOffset
        {
            get => (double)GetValue(AdditionalHorizontalOffsetProperty);
            set => SetValue(AdditionalHorizontalOffsetProperty, value);
        }

        /// <summary>
        /// Combined with AdditionalVerticalOffset through the AddConverter MultiBinding into the
        /// root's VerticalOffset, and also read by AdjustOffScreen.
        /// </summary>
        public static readonly DependencyProperty VerticalOffsetProperty =
          DependencyProperty.Register("VerticalOffset", typeof(double), typeof(SmartAdornerPanel), new PropertyMetadata(0d));

        public double VerticalOffset
        {
            get => (double)GetValue(VerticalOffsetProperty);
            set => SetValue(VerticalOffsetProperty, value);
        }

        /// <summary>
        /// Second term of the vertical offset MultiBinding; AdjustOffScreen writes it, leaving
        /// VerticalOffset untouched.
        /// </summary>
        public static readonly DependencyProperty AdditionalVerticalOffsetProperty =
          DependencyProperty.Register("AdditionalVerticalOffset", typeof(double), typeof(SmartAdornerPanel), new PropertyMetadata(0d));

        public double AdditionalVerticalOffset
        {
            get => (double)GetValue(AdditionalVerticalOffsetProperty);
            set => SetValue(AdditionalVerticalOffsetProperty, value);
        }

        /// <summary>
        /// Forwarded to the root's StartFromPlacementCenter through a binding when the panel is not
        /// centred.
        /// </summary>
        public static readonly DependencyProperty StartFromPlacementCenterProperty =
          DependencyProperty.Register("StartFromPlacementCenter", typeof(bool), typeof(SmartAdornerPanel), new PropertyMetadata(false));

        public bool StartFromPlacementCenter
        {
            get => (bool)GetValue(StartFromPlacementCenterProperty);
            set => SetValue(StartFromPlacementCenterProperty, value);
        }

        /// <summary>
        /// Centring changes which element the root is created against, so an open panel is closed
        /// and reopened, both without animation, to rebuild it.
        /// </summary>
        private void ShowInWindowCenterPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (IsOpen == false)
                return;

            Close(true);
            Open(true);
        }

        public bool ShowInWindowCenter
        {
            get => (bool)GetValue(ShowInWindowCenterProperty);
            set => SetValue(ShowInWindowCenterProperty, value);
        }

        #endregion

        #region constructor

        /// <summary>
        /// Points the default style key at this type so the theme style registered for
        /// SmartAdornerPanel is applied.
        /// </summary>
        static SmartAdornerPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SmartAdornerPanel), new FrameworkPropertyMetadata(typeof(SmartAdornerPanel)));
        }

        public SmartAdornerPanel()
        {
            // In the designer nothing is resolved, so the event aggregator and CloseCommand stay
            // null there.
            if (UI.IsInDesignMode)
                return;

            // Used to publish the modal activation and overlapping-popup events while a modal
            // panel is built and closed.
            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            // CloseCommand sets IsOpen with SetCurrentValue, so a binding on IsOpen is kept while
            // the change still runs Close.
            _closeCommand = new DelegateCommand(() => SetCurrentValue(IsOpenProperty, false));
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Layer from the window's AdornerDecorator, found in CreateAdornerPopup; Close does not
        /// clear it, and ParentWindowContentRendered treats null as never built.
        /// </summary>
        private AdornerLayer _adornerLayer;
        /// <summary>
        /// Found on the first Open and reused afterwards, so later opens do not search the visual
        /// tree again.
        /// </summary>
        private Window _parentWindow;
        /// <summary>
        /// Set by the window's tunnelling mouse-down handler and cleared on mouse-up; together with
        /// _popupClicked it tells an outside click from one inside Child.
        /// </summary>
        private Boolean _parentWindowClicked;
        /// <summary>
        /// Set when the mouse goes down inside Child; it blocks closing on the matching mouse-up.
        /// </summary>
        private Boolean _popupClicked;
        /// <summary>
        /// When true at mouse-up it stops that click from closing the panel; it is reset on every
        /// left-button-up.
        /// </summary>
        protected bool OpeningSourceClicked;
        /// <summary>
        /// Window content beneath the adorner layer, disabled while a modal panel is open and used
        /// as the reference for centring.
        /// </summary>
        private UIElement _firstAdornerDecoratorChild;
        private ICommand _closeCommand;
        private IEventAggregator _eventAggregator;
        /// <summary>
        /// Keyboard focus captured at Open, used as the fallback focus target when closing.
        /// </summary>
        private IInputElement _focusBeforeOpen;

        #endregion

        #region public properties

        public bool SendCloseOverlapPopupEvent
        {
            get => (bool)GetValue(SendCloseOverlapPopupEventProperty);
            set => SetValue(SendCloseOverlapPopupEventProperty, value);
        }

        public Boolean RestrictToAvailableSpace
        {
            get => (Boolean)GetValue(RestrictToAvailableSpaceProperty);
            set => SetValue(RestrictToAvailableSpaceProperty, value);
        }

        public Boolean IsClosing
        {
            get => (Boolean)GetValue(IsClosingProperty);
            set => SetValue(IsClosingProperty, value);
        }

        public Storyboard CloseAnimation
        {
            get => (Storyboard)GetValue(CloseAnimationProperty);
            set => SetValue(CloseAnimationProperty, value);
        }

        public Storyboard OpenAnimation
        {
            get => (Storyboard)GetValue(OpenAnimationProperty);
            set => SetValue(OpenAnimationProperty, value);
        }

        public bool StaysOpen
        {
            get => (bool)GetValue(StaysOpenProperty);
            set => SetValue(StaysOpenProperty, value);
        }

        public PlacementMode Placement
        {
            get => (PlacementMode)GetValue(PlacementProperty);
            set => SetValue(PlacementProperty, value);
        }

        public FrameworkElement PlacementTarget
        {
            get => (FrameworkElement)GetValue(PlacementTargetProperty);
            set => SetValue(PlacementTargetProperty, value);
        }

        public Boolean IsOpen
        {
            get => (Boolean)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public FrameworkElement Child
        {
            get => (FrameworkElement)GetValue(ChildProperty);
            set => SetValue(ChildProperty, value);
        }

        /// <summary>
        /// Root placed in the adorner layer; it exists from CreateAdornerPopup until Close removes
        /// it and sets it to null.
        /// </summary>
        protected AdornerElement SmartAdornerPanelRoot { get; set; }
        /// <summary>
        /// Half-opaque black layer under the root, present only while a modal panel is open.
        /// </summary>
        protected AdornerElement ModalOverlay { get; set; }

        #endregion

        #region Events

        public event EventHandler<EventArgs> Closed;

        /// <summary>
        /// Raises Closed first and then runs ClosedCommand; both happen after teardown, when the
        /// root is already gone.
        /// </summary>
        protected void RaiseClosed(EventArgs e)
        {
            Closed?.Invoke(this, e);

            if (ClosedCommand != null)
                ClosedCommand.Execute(this);
        }

        public event EventHandler<EventArgs> Closing;

        protected void RaiseClosing(EventArgs e)
        {
            Closing?.Invoke(this, e);
        }

        #endregion

        #region DependencyProperty Events

        /// <summary>
        /// Closes without animation and reopens with the open animation, so the root is recreated
        /// against the new target.
        /// </summary>
        private void PlacementTargetPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (IsOpen == false)
                return;

            Close(true);
            Open();
        }

        /// <summary>
        /// UpdatePosition returns early when the panel is closed, so this only affects an open
        /// panel.
        /// </summary>
        private void RestrictToAvailableSpacePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            UpdatePosition();
        }

        /// <summary>
        /// Pushes the new placement straight to an existing root and repositions it; with no root
        /// it waits for the next Open.
        /// </summary>
        private void PlacementPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (SmartAdornerPanelRoot == null)
                return;

            SmartAdornerPanelRoot.Placement = (PlacementMode)args.NewValue;

            SmartAdornerPanelRoot.UpdatePosition();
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

        #endregion

        /// <summary>
        /// Refuses to open without a target or Child, defers until the window has rendered, then
        /// builds the root on first use, positions it and starts the open animation. skipAnimation
        /// is used when Open runs as part of a rebuild.
        /// </summary>
        protected virtual void Open(bool skipAnimation = false)
        {
            // Captured before anything changes focus, so Close can return focus here when
            // PlacementTarget cannot take it.
            _focusBeforeOpen = Keyboard.FocusedElement;

            if (_parentWindow == null)
                _parentWindow = UI.TryFindParent<Window>(this);
            
            // IsOpen is reset to false so the property matches what is shown; the same happens
            // when Child is missing.
            if (PlacementTarget == null)
            {
                SetCurrentValue(IsOpenProperty, false);
                return;
            }

            if (Child == null)
            {
                SetCurrentValue(IsOpenProperty, false);
                return;
            }

            // A window that reports IsContentRendered is checked with that flag; any other window
            // is checked with IsLoaded. The adorner layer cannot be used before then.
            var parentWindowContentRendered = _parentWindow as IContentRendered;
            if ( (_parentWindow != null && parentWindowContentRendered == null && !_parentWindow.IsLoaded)
                 || (parentWindowContentRendered != null && !parentWindowContentRendered.IsContentRendered ))
            {
                // Removing before adding keeps a single subscription when Open runs several times
                // before rendering; the handler reopens later.
                _parentWindow.ContentRendered -= ParentWindowContentRendered;
                _parentWindow.ContentRendered += ParentWindowContentRendered;

                return;
            }

            // The root is built only once per open cycle; Close sets it back to null.
            if (SmartAdornerPanelRoot == null)
                CreateAdornerPopup();

            // Without an AdornerDecorator the layer is null and nothing is shown, but IsOpen stays
            // true.
            if (SmartAdornerPanelRoot == null || _adornerLayer == null)
                return;

            // If the target leaves the tree the panel closes itself, since it could no longer be
            // positioned.
            PlacementTarget.Unloaded += PlacementTargetUnloaded;

            UpdatePosition();

            // Lets navigation-aware content inside Child react to being shown, using a null
            // navigation context.
            NavigationAwareService.InvokeNavigationAware(Child, (navigationInterface) => navigationInterface.OnNavigatedTo(null));

            if (OpenAnimation != null && skipAnimation == false)
            {
                // The storyboard is cloned and stored back before the Completed handler is
                // attached, so the handler goes on a fresh copy rather than the instance that was
                // set.
                OpenAnimation = OpenAnimation.Clone();
                OpenAnimation.Completed += OpenAnimation_Completed;
                OpenAnimation.Begin(Child);
            }
            else
            {
                // Without an animation, listeners learn about the open state right away.
                RaiseIsOpenChangedEvent();
            }
        }

        private void OpenAnimation_Completed(object sender, EventArgs e)
        {
            RaiseIsOpenChangedEvent();
        }

        /// <summary>
        /// Unsubscribes first, then closes through IsOpen so bindings see the change.
        /// </summary>
        private void PlacementTargetUnloaded(object sender, RoutedEventArgs e)
        {
            PlacementTarget.Unloaded -= PlacementTargetUnloaded;
            SetCurrentValue(IsOpenProperty, false);
        }

        /// <summary>
        /// Builds the root in the window's adorner layer, hooks window handlers, adds an optional
        /// modal overlay, applies centring and binds this control's layout and offset properties
        /// onto the root. Subclasses can override to change how the root is built.
        /// </summary>
        protected virtual void CreateAdornerPopup()
        {
            // Uses the AdornerDecorator found by GetVisualDescendent on the window; all later
            // adorners go into its layer.
            _adornerLayer = _parentWindow.GetVisualDescendent<AdornerDecorator>().AdornerLayer;

            if (_adornerLayer == null)
                return;

            // Window resizing repositions the panel and, in modal mode, resizes the overlay.
            _parentWindow.SizeChanged += ParentWindowSizeChanged;

            // For click-outside closing the window handlers see every click through tunnelling,
            // while the Child handler marks clicks inside the panel; StaysOpen panels skip this.
            if (StaysOpen == false)
            {
                _parentWindow.PreviewMouseLeftButtonDown += ParentWindowPreviewMouseLeftButtonDown;
                _parentWindow.PreviewMouseLeftButtonUp += ParentWindowPreviewMouseLeftButtonUp;
                Child.PreviewMouseLeftButtonDown += ChildPreviewMouseLeftButtonDown;
            }

            // Centred panels attach to the decorator's child, the window content, instead of
            // PlacementTarget.
            var placementTarget = (ShowInWindowCenter == false) ? PlacementTarget : _parentWindow.GetVisualDescendent<AdornerDecorator>().Child;

            // GetAdornerContent supplies what the root displays; LogicalParent ties the root back
            // to this control.
            SmartAdornerPanelRoot = new AdornerElement(placementTarget, _adornerLayer)
            {
                Child = GetAdornerContent(),
                LogicalParent = this
            };

            // Gives the root the region manager resolved from the service locator, so Prism
            // regions declared inside the content can be found.
            RegionManager.SetRegionManager(SmartAdornerPanelRoot, ServiceLocator.Current.GetInstance<IRegionManager>());

            if (IsModal)
            {
                if (SendCloseOverlapPopupEvent)
                    _eventAggregator.GetEvent<CloseOverlappingPopups>().Publish(new CloseOverlappingPopups());

                // The modal-start notifications run before the overlay is added; Close sends the
                // matching false values.
                ModalOverlayHelper.IsModalPopupChanged(this, true);

                _eventAggregator.GetEvent<ActivateModalChangeEvent>().Publish(new ActivateModalChangeEvent { Activate = true, Sender = this });

                // The overlay covers the window content, sized to the window's actual size, and is
                // put one z-level below the root.
                _firstAdornerDecoratorChild = _parentWindow.GetVisualDescendent<AdornerDecorator>().Child;
                ModalOverlay = new AdornerElement(_firstAdornerDecoratorChild, _adornerLayer)
                {
                    Child = new Border
                    {
                        Background = new SolidColorBrush(Colors.Black),
                        Opacity = .5
                    }
                };

                Panel.SetZIndex(ModalOverlay, int.MaxValue - 1);
                _adornerLayer.Add(ModalOverlay);
                ModalOverlay.Child.Height = _parentWindow.ActualHeight;
                ModalOverlay.Child.Width = _parentWindow.ActualWidth;
                // SetCurrentValue lets Close restore the content with ClearValue instead of
                // writing a fixed true.
                _firstAdornerDecoratorChild.SetCurrentValue(IsEnabledProperty, false);
            }

            // Remembered so UpdatePosition and Close handle the overlay that was actually created,
            // even if IsModal changes while open.
            WasModalWhenOpened = IsModal;

            // Highest z-index, so the panel is drawn above the modal overlay and other adorners.
            Panel.SetZIndex(SmartAdornerPanelRoot, int.MaxValue);

            _adornerLayer.Add(SmartAdornerPanelRoot);

            if (ShowInWindowCenter)
            {
                SmartAdornerPanelRoot.ManualPositioning = true;
                SmartAdornerPanelRoot.Placement = PlacementMode.Center;
                _firstAdornerDecoratorChild = _parentWindow.GetVisualDescendent<AdornerDecorator>().Child;
                // Centring example: content 800 high and Child 300 high gives Top = (800 - 300) /
                // 2 = 250; Left is worked out the same way from the widths.
                this.SmartAdornerPanelRoot.Top = (_firstAdornerDecoratorChild.RenderSize.Height - Child.ActualHeight) / 2;
                this.SmartAdornerPanelRoot.Left = (_firstAdornerDecoratorChild.RenderSize.Width - Child.ActualWidth) / 2;
                // Child's size may not be final yet, so each size change reruns UpdatePosition to
                // recentre it.
                Child.SizeChanged += ChildSizeChanged;
            }


            // Root and Child follow this control's DataContext, so content in the adorner layer
            // binds to the same data as the declaring view.
            Binding dataContextBinding = new Binding("DataContext") { Source = this };
            SmartAdornerPanelRoot.SetBinding(DataContextProperty, dataContextBinding);
            Child.SetBinding(DataContextProperty, dataContextBinding);

            // Alignment, placement and the two centring flags are forwarded only for
            // target-relative placement; centred panels keep the Center placement set above.
            if (ShowInWindowCenter == false)
            {
                Binding verticalAlignmentBinding = new Binding("VerticalAlignment") { Source = this };
                SmartAdornerPanelRoot.SetBinding(VerticalAlignmentProperty, verticalAlignmentBinding);

                Binding horizontalAlignmentBinding = new Binding("HorizontalAlignment") { Source = this };
                SmartAdornerPanelRoot.SetBinding(HorizontalAlignmentProperty, horizontalAlignmentBinding);

                Binding placementBinding = new Binding("Placement") { Source = this };
                SmartAdornerPanelRoot.SetBinding(AdornerElement.PlacementProperty, placementBinding);

                Binding centerSyncronizeBinding = new Binding("CenterSyncronize") { Source = this };
                SmartAdornerPanelRoot.SetBinding(AdornerElement.CenterSyncronizeProperty, centerSyncronizeBinding);

                Binding startFromPlacementCenterBinding = new Binding("StartFromPlacementCenter") { Source = this };
                SmartAdornerPanelRoot.SetBinding(AdornerElement.StartFromPlacementCenterProperty, startFromPlacementCenterBinding);
            }

            // The root's horizontal offset is the AddConverter result of HorizontalOffset and
            // AdditionalHorizontalOffset, updated whenever either changes.
            MultiBinding horizontalOffsetBinding = new MultiBinding { Converter = new AddConverter() };
            horizontalOffsetBinding.Bindings.Add(new Binding("HorizontalOffset") { Source = this });
            horizontalOffsetBinding.Bindings.Add(new Binding("AdditionalHorizontalOffset") { Source = this });
            SmartAdornerPanelRoot.SetBinding(AdornerElement.HorizontalOffsetProperty, horizontalOffsetBinding);


            // Same pattern for the vertical offset, which lets AdjustOffScreen change only the
            // additional term.
            MultiBinding verticalOffsetBinding = new MultiBinding { Converter = new AddConverter() };
            verticalOffsetBinding.Bindings.Add(new Binding("VerticalOffset") { Source = this });
            verticalOffsetBinding.Bindings.Add(new Binding("AdditionalVerticalOffset") { Source = this });
            SmartAdornerPanelRoot.SetBinding(AdornerElement.VerticalOffsetProperty, verticalOffsetBinding);

            // Gives the root the same Name as this control.
            Binding nameBinding = new Binding("Name") { Source = this };
            SmartAdornerPanelRoot.SetBinding(NameProperty, nameBinding);
        }

        /// <summary>
        /// Default content is Child itself; subclasses can override this to wrap it.
        /// </summary>
        protected virtual FrameworkElement GetAdornerContent()
        {
            return Child;
        }

        /// <summary>
        /// Hooked only for centred panels so the centre is recomputed when Child is measured or
        /// resized.
        /// </summary>
        private void ChildSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// Unsubscribes and then reopens only if IsOpen is still true and no layer has been found
        /// yet, meaning Open deferred earlier.
        /// </summary>
        private void ParentWindowContentRendered(object sender, EventArgs e)
        {
            ((Window)sender).ContentRendered -= ParentWindowContentRendered;

            if (_adornerLayer == null && IsOpen)
                Open();
        }

        /// <summary>
        /// Public so callers can reposition after layout changes. It does nothing unless open with
        /// a target, Child, window and root. Optionally it limits Child's size, recentres, resizes
        /// the modal overlay, then repositions the root.
        /// </summary>
        public void UpdatePosition()
        {
            if (!IsOpen || Child == null || PlacementTarget == null || _parentWindow == null || SmartAdornerPanelRoot == null)
                return;

            if (RestrictToAvailableSpace)
            {
                // Space is measured against the window's first UIElement descendant, the
                // coordinate space used for the target position.
                var w = _parentWindow.GetVisualDescendent<UIElement>();

                Point position;
                try
                {
                    // Target's top-left corner in that element's coordinates, used to find the
                    // room left on each side.
                    position = PlacementTarget.TranslatePoint(new Point(0, 0), w);
                }
                catch (InvalidOperationException)
                {
                    // TranslatePoint throws when the two visuals no longer share an ancestor; the
                    // panel then closes without animation.
                    Close(true);
                    return;
                }
                
                // NaN marks no limit: placements outside the cases below leave NaN, and NaN >= 0
                // is false, so MaxWidth and MaxHeight stay unchanged.
                double availableHeight = double.NaN;
                double availableWidth = double.NaN;
                if (ShowInWindowCenter == false)
                {
                    var windowHeight = w.RenderSize.Height;
                    var windowWidth = w.RenderSize.Width;

                    // Keeps a 10-unit margin from the right and bottom edges.
                    windowHeight -= 10;
                    windowWidth -= 10;

                    switch (Placement)
                    {
                        // Above the target the height limit is its Y coordinate. The width limit
                        // follows this control's HorizontalAlignment, as for Bottom.
                        case PlacementMode.Top:
                            availableHeight = position.Y;
                            availableWidth = windowWidth - position.X;

                            if (HorizontalAlignment == HorizontalAlignment.Left)
                                availableWidth = windowWidth - position.X;
                            if (HorizontalAlignment == HorizontalAlignment.Right)
                                availableWidth = position.X + PlacementTarget.ActualWidth;
                            if (HorizontalAlignment == HorizontalAlignment.Stretch)
                                availableWidth = windowWidth;
                            if (HorizontalAlignment == HorizontalAlignment.Center)
                                availableWidth = windowWidth;

                            break;
                        case PlacementMode.Left:
                            availableHeight = windowHeight - position.Y;
                            availableWidth = position.X;
                            break;
                        case PlacementMode.Right:
                            availableHeight = windowHeight - position.Y;
                            availableWidth = windowWidth - position.X - PlacementTarget.ActualWidth;
                            break;
                        // Example: window area 1000x700 becomes 990x690; a target at (100,200)
                        // sized 150x30 leaves height 690-200-30 = 460. Width is 890 for Left, 250
                        // for Right, and 990 for Stretch or Center.
                        case PlacementMode.Bottom:
                            availableHeight = windowHeight - position.Y - PlacementTarget.ActualHeight;
                            availableWidth = windowWidth - position.X;

                            if (HorizontalAlignment == HorizontalAlignment.Left)
                                availableWidth = windowWidth - position.X;
                            if (HorizontalAlignment == HorizontalAlignment.Right)
                                availableWidth = position.X + PlacementTarget.ActualWidth;
                            if (HorizontalAlignment == HorizontalAlignment.Stretch)
                                availableWidth = windowWidth;
                            if (HorizontalAlignment == HorizontalAlignment.Center)
                                availableWidth = windowWidth;
                            break;


                    }
                }
                else
                {
                    // Centred panels may use the whole window less 16 units in each direction.
                    availableHeight = _parentWindow.ActualHeight - 16;
                    availableWidth = _parentWindow.ActualWidth - 16;
                }

                // A new limit is written only when non-negative and more than 0.01 away from the
                // current one, so small floating-point drift does not restart Child's layout.
                if (availableHeight >= 0 && Math.Abs(Child.MaxHeight - availableHeight) > 0.01)
                    Child.MaxHeight = availableHeight;

                if (availableWidth >= 0 && Math.Abs(Child.MaxWidth - availableWidth) > 0.01)
                    Child.MaxWidth = availableWidth;
            }

            // Recomputes the centre with Child's current size; see the worked example in
            // CreateAdornerPopup.
            if (ShowInWindowCenter)
            {
                this.SmartAdornerPanelRoot.Top = (_firstAdornerDecoratorChild.RenderSize.Height - Child.ActualHeight) / 2;
                this.SmartAdornerPanelRoot.Left = (_firstAdornerDecoratorChild.RenderSize.Width - Child.ActualWidth) / 2;
            }

            // The overlay follows the window's current size so it keeps covering the content after
            // a resize.
            if (WasModalWhenOpened)
            {
                ModalOverlay.Child.Height = _parentWindow.ActualHeight;
                ModalOverlay.Child.Width = _parentWindow.ActualWidth;
                ModalOverlay.UpdatePosition();
            }
            SmartAdornerPanelRoot.UpdatePosition();
        }

        private void ParentWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// With a close animation, only starts it and returns; the completion handler calls back
        /// with skipAnimation true to do the teardown. Teardown removes the adorners, unhooks
        /// handlers, restores modal state, raises the events, moves focus and notifies
        /// navigation-aware content.
        /// </summary>
        protected virtual void Close(bool skipAnimation = false)
        {
            if (CloseAnimation != null && skipAnimation == false && Child != null)
            {
                IsClosing = true;
                RaiseClosing(EventArgs.Empty);
                // Cloned and stored back so the Completed handler is attached to, and later
                // removed from, the same copy.
                CloseAnimation = CloseAnimation.Clone();
                CloseAnimation.Completed += CloseAnimationCompleted;
                CloseAnimation.Begin(Child);
                return;
            }

            // Nothing was shown, for example when Open deferred or found no layer, so there is
            // nothing to tear down or announce.
            if (_adornerLayer == null || SmartAdornerPanelRoot == null)
                return;

            _adornerLayer.Remove(SmartAdornerPanelRoot);
            // Clears the bindings CreateAdornerPopup set, so the removed root no longer follows
            // this control.
            BindingOperations.ClearAllBindings(SmartAdornerPanelRoot);
            _parentWindow.SizeChanged -= ParentWindowSizeChanged;

            // Mirrors the subscriptions made in CreateAdornerPopup when StaysOpen was false.
            if (StaysOpen == false && _parentWindow != null)
            {
                _parentWindow.PreviewMouseLeftButtonDown -= ParentWindowPreviewMouseLeftButtonDown;
                _parentWindow.PreviewMouseLeftButtonUp -= ParentWindowPreviewMouseLeftButtonUp;
            }

            if (Child != null)
                UninstallChild(Child);

            // Uses the mode remembered at open time so the overlay is removed and the content
            // re-enabled even if IsModal changed meanwhile.
            if (WasModalWhenOpened)
            {
                _adornerLayer.Remove(ModalOverlay);
                _firstAdornerDecoratorChild.ClearValue(IsEnabledProperty);
                ModalOverlay.Child = null;
                ModalOverlay = null;

                ModalOverlayHelper.IsModalPopupChanged(this, false);
                _eventAggregator.GetEvent<ActivateModalChangeEvent>().Publish(new ActivateModalChangeEvent { Activate = false, Sender = this });
            }

            // Detaching Child from the root frees it to be placed in a new root on the next Open.
            SmartAdornerPanelRoot.Child = null;
            SmartAdornerPanelRoot = null;
            IsClosing = false;

            // Both notifications come after teardown, so handlers see a closed panel with no root.
            RaiseClosed(EventArgs.Empty);
            RaiseIsOpenChangedEvent();

            if (FocusPlacementTargetOnClose)
            {
                // Focuses the target only when it belongs to a focus scope; otherwise returns
                // focus to what was focused before opening, if anything.
                if (PlacementTarget != null && FocusManager.GetFocusScope(PlacementTarget) != null)
                    PlacementTarget.Focus();
                else if (_focusBeforeOpen != null)
                    _focusBeforeOpen.Focus();
            }

            if (!FocusPlacementTargetOnClose && FocusPlacementTargetAnyParentOnClose)
            {
                // Deferred to ContextIdle so the focus change runs after the dispatcher has
                // handled work of higher priority, such as pending layout.
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (Action)(() =>
                { 
                    PlacementTarget.Focus();
                    Keyboard.Focus(PlacementTarget);
                }));
            }

            // Lets navigation-aware content react to being hidden, mirroring the OnNavigatedTo
            // call in Open.
            NavigationAwareService.InvokeNavigationAware(Child, (navigationInterface) => navigationInterface.OnNavigatedFrom(null));
        }

        /// <summary>
        /// Set in CreateAdornerPopup from IsModal; read by UpdatePosition and Close to handle the
        /// overlay that exists.
        /// </summary>
        protected bool WasModalWhenOpened { get; set; }

        /// <summary>
        /// CloseAnimation holds the clone started in Close, so the handler is removed from that
        /// copy before the teardown pass.
        /// </summary>
        private void CloseAnimationCompleted(object sender, EventArgs e)
        {
            CloseAnimation.Completed -= CloseAnimationCompleted;
            Close(true);
        }

        /// <summary>
        /// Removes the mouse-down and size handlers this control may have attached to a Child;
        /// removing a handler that was never added has no effect.
        /// </summary>
        protected void UninstallChild(FrameworkElement child)
        {
            child.PreviewMouseLeftButtonDown -= ChildPreviewMouseLeftButtonDown;
            child.SizeChanged -= ChildSizeChanged;
        }

        /// <summary>
        /// Closes when the press started in the window but not inside Child, unless
        /// OpeningSourceClicked is set or StaysOpen is true. Clicks inside the popup keep it open.
        /// </summary>
        private void ParentWindowPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (OpeningSourceClicked == false && _parentWindowClicked && _popupClicked == false && StaysOpen == false)
                SetCurrentValue(IsOpenProperty, false);

            // All click flags are reset after every release so each click is judged on its own.
            _popupClicked = false;
            _parentWindowClicked = false;
            OpeningSourceClicked = false;

        }

        /// <summary>
        /// Tunnelling events reach the window before Child, so both flags are set for a click
        /// inside Child and the mouse-up check sees _popupClicked.
        /// </summary>
        private void ChildPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _popupClicked = true;
        }

        private void ParentWindowPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _parentWindowClicked = true;
        }

        /// <summary>
        /// Old content is unhooked and the panel closes; a root that still exists, for example
        /// while a close animation runs, is given the new content.
        /// </summary>
        protected virtual void ChildPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            var oldValue = (FrameworkElement)args.OldValue;
            if (oldValue != null)
            {
                UninstallChild(oldValue);
                SetCurrentValue(IsOpenProperty, false);
            }

            var newValue = (FrameworkElement)args.NewValue;

            if (SmartAdornerPanelRoot != null)
                SmartAdornerPanelRoot.Child = newValue;
        }

        #region Event Implementation

        [System.ComponentModel.Category("Behavior")]
        public event RoutedEventHandler IsOpenChanged
        {
            add =>  AddHandler(IsOpenChangedEvent, value);
            remove => RemoveHandler(IsOpenChangedEvent, value);
        }

        /// <summary>
        /// Raises the bubbling IsOpenChanged event with this control as source; it carries no
        /// state, so handlers read IsOpen.
        /// </summary>
        protected void RaiseIsOpenChangedEvent()
        {
            RoutedEventArgs eventArg = new RoutedEventArgs(IsOpenChangedEvent);
            RaiseEvent(eventArg);
        }

        #endregion

        /// <summary>
        /// Sets IsOpen to false via SetCurrentValue; it is null when the control was created in
        /// design mode.
        /// </summary>
        public ICommand CloseCommand { get => _closeCommand; private set => _closeCommand = value; }

        /// <summary>
        /// Only for Top placement with a target inside the application's main window. Computes
        /// where the panel's top edge would be and, below the titleBarHeight margin, stores the
        /// difference in AdditionalVerticalOffset; otherwise it resets that offset to 0.
        /// </summary>
        public virtual void AdjustOffScreen()
        {
            if (Placement != PlacementMode.Top)
                return;

            var mainWindow = Application.Current.MainWindow;
            if (!mainWindow.IsAncestorOf(PlacementTarget))
                return;

            // The margin is 8 when the main window is maximized and 0 otherwise.
            var titleBarHeight = mainWindow.WindowState == WindowState.Maximized ? 8 : 0;
            var placementTargetScreenPoint = PlacementTarget.TransformToAncestor(mainWindow).Transform(new Point(0, 0));
            // Target top in main-window coordinates plus VerticalOffset, minus Child's rendered
            // height, gives the panel's top edge.
            var placementTargetScreenTop = placementTargetScreenPoint.Y + VerticalOffset;
            var adornerYOffset = placementTargetScreenTop - Child.RenderSize.Height;
            var isOffScreen = adornerYOffset < titleBarHeight;
            // Example: target top 50, VerticalOffset 0, Child 120 high, not maximized: 50 - 120 =
            // -70 < 0, so AdditionalVerticalOffset becomes -70 - 0 = -70.
            AdditionalVerticalOffset = isOffScreen ? adornerYOffset - titleBarHeight : 0;
        }
    }
}
