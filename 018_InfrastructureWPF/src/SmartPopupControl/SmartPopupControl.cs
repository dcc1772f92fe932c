using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Infrastructure.Common.Helpers;
using Infrastructure.WPF.Helpers;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Infrastructure.WPF.SmartPopupControl
{
    /// <summary>
    /// Popup that places itself against its target by PopupAlignment, can take part in the
    /// application's modality, follows the window it is attached to, and raises IsOpenChanged
    /// when it opens or closes. The arrow properties are read by the "SmartPopupStyle" style.
    /// </summary>
    public class SmartPopup : Popup
    {
        #region Dependency Properties

        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(SmartPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty IgnoreIsModalPopupChangedProperty =
            DependencyProperty.Register("IgnoreIsModalPopupChanged", typeof(bool), typeof(SmartPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty IgnoreModalityFromParentProperty =
            DependencyProperty.Register("IgnoreModalityFromParent", typeof(bool), typeof(SmartPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty SendCloseOverlapPopupEventProperty =
            DependencyProperty.Register("SendCloseOverlapPopupEvent", typeof(bool), typeof(SmartPopup), new PropertyMetadata(true));

        public static readonly DependencyProperty UseArrowDecoratorProperty =
            DependencyProperty.Register("UseArrowDecorator", typeof(bool), typeof(SmartPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty ArrowPositionProperty =
            DependencyProperty.Register("ArrowPosition", typeof(Alignment), typeof(SmartPopup), new PropertyMetadata(Alignment.Top));

        public static readonly DependencyProperty ArrowAlignmentProperty =
            DependencyProperty.Register("ArrowAlignment", typeof(Alignment), typeof(SmartPopup), new PropertyMetadata(Alignment.Center));

        public static readonly DependencyProperty PopupAlignmentProperty =
            DependencyProperty.Register("PopupAlignment", typeof(Alignment), typeof(SmartPopup), new PropertyMetadata(Alignment.Left));

        public static readonly DependencyProperty IsArrowPlacementSyncronizedProperty =
            DependencyProperty.Register("IsArrowPlacementSyncronized", typeof(bool), typeof(SmartPopup), new PropertyMetadata(false));

        public static readonly DependencyProperty CenterSyncronizeProperty =
            DependencyProperty.Register("CenterSyncronize", typeof(bool), typeof(SmartPopup), new PropertyMetadata(false));

        public static readonly RoutedEvent IsOpenChangedEvent =
            EventManager.RegisterRoutedEvent("IsOpenChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SmartPopup));

        #endregion

        #region Fields

        private readonly IEventAggregator _eventAggregator;
        private Window _parentWindow;
        private bool _publishingCloseOverlapping;
        private bool _wasModalWhenOpened;

        #endregion

        #region Constructor

        public SmartPopup()
        {
            // In the designer no services are resolved and the popup stays a plain popup.
            if (UI.IsInDesignMode)
                return;

            _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            _eventAggregator.GetEvent<CloseOverlappingPopups>().Subscribe(OnCloseOverlappingPopups, ThreadOption.UIThread);
        }

        #endregion

        #region Properties

        /// <summary>
        /// While open, the popup counts as a modal popup of the application.
        /// </summary>
        public bool IsModal
        {
            get => (bool)GetValue(IsModalProperty);
            set => SetValue(IsModalProperty, value);
        }

        /// <summary>
        /// A modal popup that is not reported to ModalOverlayHelper nor announced by
        /// ActivateModalChangeEvent.
        /// </summary>
        public bool IgnoreIsModalPopupChanged
        {
            get => (bool)GetValue(IgnoreIsModalPopupChangedProperty);
            set => SetValue(IgnoreIsModalPopupChangedProperty, value);
        }

        /// <summary>
        /// Keeps the popup open when another modal popup asks the overlapping popups to close.
        /// </summary>
        public bool IgnoreModalityFromParent
        {
            get => (bool)GetValue(IgnoreModalityFromParentProperty);
            set => SetValue(IgnoreModalityFromParentProperty, value);
        }

        /// <summary>
        /// A modal popup asks the other open popups to close when it opens.
        /// </summary>
        public bool SendCloseOverlapPopupEvent
        {
            get => (bool)GetValue(SendCloseOverlapPopupEventProperty);
            set => SetValue(SendCloseOverlapPopupEventProperty, value);
        }

        public bool UseArrowDecorator
        {
            get => (bool)GetValue(UseArrowDecoratorProperty);
            set => SetValue(UseArrowDecoratorProperty, value);
        }

        /// <summary>
        /// The side of the popup that carries the arrow.
        /// </summary>
        public Alignment ArrowPosition
        {
            get => (Alignment)GetValue(ArrowPositionProperty);
            set => SetValue(ArrowPositionProperty, value);
        }

        /// <summary>
        /// Where the arrow stands along its side.
        /// </summary>
        public Alignment ArrowAlignment
        {
            get => (Alignment)GetValue(ArrowAlignmentProperty);
            set => SetValue(ArrowAlignmentProperty, value);
        }

        /// <summary>
        /// How the popup lines up with its target along the placement side: Left (or Top) edges
        /// together, Right (or Bottom) edges together, or Center.
        /// </summary>
        public Alignment PopupAlignment
        {
            get => (Alignment)GetValue(PopupAlignmentProperty);
            set => SetValue(PopupAlignmentProperty, value);
        }

        /// <summary>
        /// The arrow is put on the side facing the target each time the popup opens.
        /// </summary>
        public bool IsArrowPlacementSyncronized
        {
            get => (bool)GetValue(IsArrowPlacementSyncronizedProperty);
            set => SetValue(IsArrowPlacementSyncronizedProperty, value);
        }

        /// <summary>
        /// The popup stays centred on its target as its size changes.
        /// </summary>
        public bool CenterSyncronize
        {
            get => (bool)GetValue(CenterSyncronizeProperty);
            set => SetValue(CenterSyncronizeProperty, value);
        }

        #endregion

        #region Events

        public event RoutedEventHandler IsOpenChanged
        {
            add => AddHandler(IsOpenChangedEvent, value);
            remove => RemoveHandler(IsOpenChangedEvent, value);
        }

        protected void RaiseIsOpenChangedEvent()
        {
            RaiseEvent(new RoutedEventArgs(IsOpenChangedEvent));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Attaches the popup to a window: it moves with the window and closes with it.
        /// </summary>
        public void SetParentWindow(Window window)
        {
            if (_parentWindow != null)
            {
                _parentWindow.LocationChanged -= ParentWindowLayoutChanged;
                _parentWindow.SizeChanged -= ParentWindowLayoutChanged;
                _parentWindow.Closed -= ParentWindowClosed;
            }

            _parentWindow = window;

            if (_parentWindow != null)
            {
                _parentWindow.LocationChanged += ParentWindowLayoutChanged;
                _parentWindow.SizeChanged += ParentWindowLayoutChanged;
                _parentWindow.Closed += ParentWindowClosed;
            }
        }

        #endregion

        #region Overrides

        protected override void OnOpened(EventArgs e)
        {
            if (IsArrowPlacementSyncronized)
            {
                ArrowPosition = GetArrowPositionForPlacement(Placement, ArrowPosition);
            }

            UpdatePosition();
            if (Child is FrameworkElement child)
            {
                child.SizeChanged -= ChildSizeChanged;
                child.SizeChanged += ChildSizeChanged;
            }

            _wasModalWhenOpened = IsModal;
            if (IsModal && _eventAggregator != null)
            {
                if (SendCloseOverlapPopupEvent)
                {
                    _publishingCloseOverlapping = true;
                    try
                    {
                        _eventAggregator.GetEvent<CloseOverlappingPopups>().Publish(new CloseOverlappingPopups());
                    }
                    finally
                    {
                        _publishingCloseOverlapping = false;
                    }
                }

                if (!IgnoreIsModalPopupChanged)
                {
                    ModalOverlayHelper.IsModalPopupChanged(this, true);
                    _eventAggregator.GetEvent<ActivateModalChangeEvent>().Publish(new ActivateModalChangeEvent { Activate = true, Sender = this });
                }
            }

            base.OnOpened(e);
            RaiseIsOpenChangedEvent();
        }

        protected override void OnClosed(EventArgs e)
        {
            if (Child is FrameworkElement child)
            {
                child.SizeChanged -= ChildSizeChanged;
            }

            // Undone by the state at opening, so a change of IsModal while open leaves no
            // modal popup behind.
            if (_wasModalWhenOpened && !IgnoreIsModalPopupChanged && _eventAggregator != null)
            {
                ModalOverlayHelper.IsModalPopupChanged(this, false);
                _eventAggregator.GetEvent<ActivateModalChangeEvent>().Publish(new ActivateModalChangeEvent { Activate = false, Sender = this });
            }

            _wasModalWhenOpened = false;

            base.OnClosed(e);
            RaiseIsOpenChangedEvent();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The arrow stands on the side of the popup that faces the target: a popup above its
        /// target has its arrow at the bottom.
        /// </summary>
        private static Alignment GetArrowPositionForPlacement(PlacementMode placement, Alignment current)
        {
            switch (placement)
            {
                case PlacementMode.Top:
                    return Alignment.Bottom;
                case PlacementMode.Bottom:
                    return Alignment.Top;
                case PlacementMode.Left:
                    return Alignment.Right;
                case PlacementMode.Right:
                    return Alignment.Left;
                default:
                    return current;
            }
        }

        /// <summary>
        /// Shifts the popup along its placement side so it lines up with its target as
        /// PopupAlignment asks; Center (or CenterSyncronize) centres it on the target.
        /// </summary>
        private void UpdatePosition()
        {
            var target = PlacementTarget as FrameworkElement;
            var child = Child as FrameworkElement;
            if (target == null || child == null)
                return;

            var alignment = CenterSyncronize ? Alignment.Center : PopupAlignment;
            if (Placement == PlacementMode.Top || Placement == PlacementMode.Bottom)
            {
                HorizontalOffset = GetOffset(alignment, target.ActualWidth, child.ActualWidth, Alignment.Left, Alignment.Right);
            }
            else if (Placement == PlacementMode.Left || Placement == PlacementMode.Right)
            {
                VerticalOffset = GetOffset(alignment, target.ActualHeight, child.ActualHeight, Alignment.Top, Alignment.Bottom);
            }
        }

        private static double GetOffset(Alignment alignment, double targetLength, double popupLength, Alignment start, Alignment end)
        {
            if (alignment == Alignment.Center)
                return (targetLength - popupLength) / 2;
            if (alignment == end)
                return targetLength - popupLength;
            return 0d;
        }

        private void ChildSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }

        /// <summary>
        /// A popup is a window of its own: nudging the offset makes it follow its target when the
        /// parent window moves or is resized.
        /// </summary>
        private void ParentWindowLayoutChanged(object sender, EventArgs e)
        {
            if (!IsOpen)
                return;

            var offset = HorizontalOffset;
            HorizontalOffset = offset + 1;
            HorizontalOffset = offset;
        }

        private void ParentWindowClosed(object sender, EventArgs e)
        {
            SetCurrentValue(IsOpenProperty, false);
            SetParentWindow(null);
        }

        private void OnCloseOverlappingPopups(CloseOverlappingPopups closeOverlappingPopups)
        {
            if (_publishingCloseOverlapping || IgnoreModalityFromParent || !IsOpen)
                return;

            SetCurrentValue(IsOpenProperty, false);
        }

        #endregion
    }
}
