/*
 * Wraps a WPF Popup, found in the control's template, in a templated control that carries the
 * popup's placement properties and a two-way IsOpen flag. OnIsOpenChanged is the hub: before
 * Loaded, an open request is stored in _isOpenCache and IsOpen is pushed back to false, and Loaded
 * replays it. After Loaded, IsOpen changes call Show or Close on the template popup, and closing
 * raises Closed. While loaded, the control listens to its ancestor Window so the popup can be
 * moved or hidden with it. Show and Reposition do nothing, and Close only clears IsOpen, until
 * OnApplyTemplate has found PART_PopupDialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Shapes;
using Infrastructure.WPF.Helpers;

namespace Infrastructure.WPF.DialogPopupControl
{
    /// <summary>
    /// XAML child content goes to DialogContent; of the listed parts, only PART_PopupDialog and
    /// PART_ContentBorder are looked up in code.
    /// </summary>
    [ContentProperty("DialogContent")]
    [TemplatePart(Name = "PART_PopupDialog", Type = typeof(Popup))]
    [TemplatePart(Name = "PART_ContentBorder", Type = typeof(Border))]
    [TemplatePart(Name = "PART_FooterBorder", Type = typeof(Border))]
    [TemplatePart(Name = "PART_DialogContent", Type = typeof(ContentPresenter))]
    [TemplatePart(Name = "PART_Buttons", Type = typeof(ItemsControl))]
    [TemplatePart(Name = "PART_Arrow", Type = typeof(Path))]
    [TemplatePart(Name = "PART_Line", Type = typeof(Border))]
    public class DialogPopup : Control
    {
        #region Dependency properties

        public static readonly DependencyProperty ArrowVisibleProperty =
          DependencyProperty.Register("ArrowVisible", typeof(bool), typeof(DialogPopup), new PropertyMetadata(true));

        public static readonly DependencyProperty DelimitFooterProperty =
          DependencyProperty.Register("DelimitFooter", typeof(bool), typeof(DialogPopup), new PropertyMetadata(true));

        public static readonly DependencyProperty FooterVisibilityProperty =
          DependencyProperty.Register("FooterVisibility", typeof(Visibility), typeof(DialogPopup), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty ContentBorderThicknessProperty =
          DependencyProperty.Register("ContentBorderThickness", typeof(Thickness), typeof(DialogPopup), new PropertyMetadata(new Thickness()));

        /// <summary>
        /// The property is registered once for the type. Each instance is given its own collection
        /// in the constructor rather than one shared by all instances.
        /// </summary>
        public static readonly DependencyProperty FooterContentProperty =
          DependencyProperty.Register("FooterContent", typeof(ObservableCollection<UIElement>), typeof(DialogPopup), new PropertyMetadata(null));

        public static readonly DependencyProperty DialogContentProperty =
          DependencyProperty.Register("DialogContent", typeof(object), typeof(DialogPopup), new PropertyMetadata(null));

        /// <summary>
        /// AddOwner reuses Popup's property identifier but gives this type its own default of
        /// false.
        /// </summary>
        public static readonly DependencyProperty StaysOpenProperty =
          Popup.StaysOpenProperty.AddOwner(typeof(DialogPopup), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The placement and offset properties reuse Popup's identifiers without new metadata, so
        /// they keep Popup's defaults.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty =
          Popup.PlacementProperty.AddOwner(typeof(DialogPopup));

        public static readonly DependencyProperty PlacementTargetProperty =
          Popup.PlacementTargetProperty.AddOwner(typeof(DialogPopup));

        public static readonly DependencyProperty PlacementRectangleProperty =
          Popup.PlacementRectangleProperty.AddOwner(typeof(DialogPopup));

        public static readonly DependencyProperty HorizontalOffsetProperty =
          Popup.HorizontalOffsetProperty.AddOwner(typeof(DialogPopup));

        public static readonly DependencyProperty VerticalOffsetProperty =
          Popup.VerticalOffsetProperty.AddOwner(typeof(DialogPopup));

        /// <summary>
        /// Two-way by default so a bound source sees the values the control writes back, such as
        /// the false set when the popup closes or when an early open is deferred.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
          Popup.IsOpenProperty.AddOwner(typeof(DialogPopup), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        public static readonly DependencyProperty ArrowHorizontalOffsetProperty =
            DependencyProperty.Register("ArrowHorizontalOffset", typeof(double), typeof(DialogPopup), new PropertyMetadata(0.0));

        public static readonly DependencyProperty ArrowHorizontalAligmentProperty =
            DependencyProperty.Register("ArrowHorizontalAligment", typeof(HorizontalAlignment), typeof(DialogPopup), new PropertyMetadata(HorizontalAlignment.Left));

        #endregion

        #region Class members

        /// <summary>
        /// Null until OnApplyTemplate finds a Popup named PART_PopupDialog.
        /// </summary>
        private Popup _popupDialog;
        /// <summary>
        /// Set on the first Loaded; Unloaded does not clear it, so later IsOpen changes act at
        /// once.
        /// </summary>
        private bool _flagIsLoaded;
        /// <summary>
        /// Holds an open request that arrived before Loaded, because IsOpen itself is reset to
        /// false at that time.
        /// </summary>
        private bool _isOpenCache;
        /// <summary>
        /// Non-null only while subscribed to the window's events; the null check in the Loaded
        /// handler keeps it from subscribing twice.
        /// </summary>
        private Window _mainWindow;

        #endregion

        static DialogPopup()
        {
            // Makes the theme style keyed on DialogPopup supply the template with the named parts.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogPopup), new FrameworkPropertyMetadata(typeof(DialogPopup)));
        }

        #region Constructors

        public DialogPopup()
        {
            SetValue(FooterContentProperty, new ObservableCollection<UIElement>());
            Loaded += DialogPopupLoaded;
            Unloaded += DialogPopupUnloaded;
            // In the designer the control is collapsed and no window events are attached.
            if (UI.IsInDesignMode)
                Visibility = Visibility.Collapsed;
        }

        #endregion

        #region Event handlers

        private void DialogPopupLoaded(object sender, RoutedEventArgs e)
        {
            _flagIsLoaded = true;
            // Unloaded clears _mainWindow, so each new Loaded looks up the window again and
            // resubscribes.
            if (!UI.IsInDesignMode && _mainWindow == null)
            {
                // subscribe events repositioning pop-up dialog
                _mainWindow = UI.TryFindParent<Window>(this);
                if (_mainWindow != null)
                {
                    _mainWindow.StateChanged += MainWindowStateChanged;
                    _mainWindow.LocationChanged += MainWindowLocationChanged;
                }
            }
            // Setting IsOpen to true now that _flagIsLoaded is set goes through OnIsOpenChanged,
            // which calls Show.
            if (_isOpenCache)
            {
                _isOpenCache = false;
                IsOpen = true;
            }
            // Also shows the popup whenever IsOpen is already true when the control loads,
            // including just after the replay above.
            if (IsOpen)
                Show();
        }

        private void DialogPopupUnloaded(object sender, RoutedEventArgs e)
        {
            if (_mainWindow == null) return;
            _mainWindow.StateChanged -= MainWindowStateChanged;
            _mainWindow.LocationChanged -= MainWindowLocationChanged;
            _mainWindow = null;
        }

        private void MainWindowLocationChanged(object sender, EventArgs e)
        {
            Reposition();
        }

        #endregion

        #region Methods

        /// <summary>
        /// When called from OnIsOpenChanged, IsOpen is already true, so setting it again raises no
        /// second change callback.
        /// </summary>
        protected void Show()
        {
            if (_popupDialog == null) return;
            IsOpen = true;
            _popupDialog.IsOpen = true;
            Reposition();
        }

        /// <summary>
        /// IsOpen is cleared even without a template popup. If a caller runs this while IsOpen is
        /// true, the change callback runs Close again and raises Closed once.
        /// </summary>
        protected void Close()
        {
            IsOpen = false;
            if (_popupDialog == null) return;
            _popupDialog.IsOpen = false;
            Reposition();
        }

        /// <summary>
        /// Minimizing closes the template popup directly; its Closed handler then sets IsOpen to
        /// false, which raises this control's Closed. Restoring the window does not reopen it.
        /// </summary>
        private void MainWindowStateChanged(object sender, EventArgs e)
        {
            if (_popupDialog == null) return;
            switch (((Window)sender).WindowState)
            {
                case WindowState.Normal:
                case WindowState.Maximized:
                    Reposition();
                    break;
                case WindowState.Minimized:
                    _popupDialog.IsOpen = false;
                    break;
            }
        }

        // hack for repositioning pop-up dialog after programmatically moving or resizing app main window
        public void Reposition()
        {
            // Each offset is lowered by one and then set back to its saved value, for example 10
            // to 9 to 10, so every assignment is a real change and the popup places itself again.
            // The popup's offsets end equal to the control's offsets.
            if (_popupDialog == null) return;
            var horizontalOffset = HorizontalOffset;
            var verticalOffset = VerticalOffset;
            VerticalOffset -= 1;
            HorizontalOffset -= 1;
            _popupDialog.HorizontalOffset -= 1;
            _popupDialog.VerticalOffset -= 1;
            HorizontalOffset = horizontalOffset;
            VerticalOffset = verticalOffset;
            _popupDialog.HorizontalOffset = horizontalOffset;
            _popupDialog.VerticalOffset = verticalOffset;
        }

        /// <summary>
        /// Before Loaded, a true value is deferred and a false value is ignored. Closed is raised
        /// only for a change to false after Loaded.
        /// </summary>
        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var p = (DialogPopup)d;
            var newValue = (bool)e.NewValue;
            if (p._flagIsLoaded)
            {
                if (newValue)
                    p.Show();
                else
                {
                    p.Close();
                    p.RaiseClosed(EventArgs.Empty);
                }
            }
            else if (newValue)
            {
                // This nested set re-enters the callback with false while not loaded, which does
                // nothing; a bound source reads false until Loaded sets it back to true.
                p._isOpenCache = true;
                p.IsOpen = false;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A missing part or one of another type leaves the field null, which turns Show and
            // Reposition into no-ops.
            _popupDialog = GetTemplateChild("PART_PopupDialog") as Popup;
            if (_popupDialog != null)
            {
                // However the popup closes, IsOpen follows it to false, which runs Close and
                // raises Closed.
                _popupDialog.Closed += delegate { IsOpen = false; };
            }

            var contentBorder = GetTemplateChild("PART_ContentBorder") as Border;
            if (contentBorder != null)
            {
                // The binding's source is the border, so ContentBorderThickness takes the border's
                // current thickness; values set on the control afterwards flow back to the border.
                var binding = new Binding("BorderThickness")
                {
                    Source = contentBorder,
                    Mode = BindingMode.TwoWay
                };
                SetBinding(ContentBorderThicknessProperty, binding);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Assigning a new collection replaces the per-instance one created in the constructor.
        /// </summary>
        public ObservableCollection<UIElement> FooterContent
        {
            get => (ObservableCollection<UIElement>)GetValue(FooterContentProperty);
            set => SetValue(FooterContentProperty, value);
        }

        public bool ArrowVisible
        {
            get => (bool)GetValue(ArrowVisibleProperty);
            set => SetValue(ArrowVisibleProperty, value);
        }

        public bool DelimitFooter
        {
            get => (bool)GetValue(DelimitFooterProperty);
            set => SetValue(DelimitFooterProperty, value);
        }

        public Visibility FooterVisibility
        {
            get => (Visibility)GetValue(FooterVisibilityProperty);
            set => SetValue(FooterVisibilityProperty, value);
        }

        public Thickness ContentBorderThickness
        {
            get => (Thickness)GetValue(ContentBorderThicknessProperty);
            set => SetValue(ContentBorderThicknessProperty, value);
        }

        public object DialogContent
        {
            get => GetValue(DialogContentProperty);
            set => SetValue(DialogContentProperty, value);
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

        public UIElement PlacementTarget
        {
            get => (UIElement)GetValue(PlacementTargetProperty);
            set => SetValue(PlacementTargetProperty, value);
        }

        public Rect PlacementRectangle
        {
            get => (Rect)GetValue(PlacementRectangleProperty);
            set => SetValue(PlacementRectangleProperty, value);
        }

        public double HorizontalOffset
        {
            get => (double)GetValue(HorizontalOffsetProperty);
            set => SetValue(HorizontalOffsetProperty, value);
        }

        public double VerticalOffset
        {
            get => (double)GetValue(VerticalOffsetProperty);
            set => SetValue(VerticalOffsetProperty, value);
        }

        public double ArrowHorizontalOffset
        {
            get => (double)GetValue(ArrowHorizontalOffsetProperty);
            set => SetValue(ArrowHorizontalOffsetProperty, value);
        }

        public HorizontalAlignment ArrowHorizontalAligment
        {
            get => (HorizontalAlignment)GetValue(ArrowHorizontalAligmentProperty);
            set => SetValue(ArrowHorizontalAligmentProperty, value);
        }

        /// <summary>
        /// Setting this before the control has loaded does not open the popup at once;
        /// OnIsOpenChanged defers it until Loaded.
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }
        #endregion

        #region Event Caller

        public event EventHandler<EventArgs> Closed;
        /// <summary>
        /// Called only from OnIsOpenChanged, after Close, when IsOpen becomes false on a loaded
        /// control.
        /// </summary>
        protected void RaiseClosed(EventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            EventHandler<EventArgs> handler = Closed;

            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion
    }
}
