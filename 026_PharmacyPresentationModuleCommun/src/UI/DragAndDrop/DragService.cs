/*
 * Supplies attached properties that make WPF elements drag sources and drop targets, and hands the
 * decisions to IDragSource and IDropTarget objects. Setting DragSource or DropTarget hooks mouse
 * and drag events on the element. A drag starts when the left button moves past the system drag
 * distance; the source's data is packed under one custom format and the blocking DoDragDrop call
 * runs. During the drag the target handlers ask IDropTarget which effects are allowed, publish
 * them in DragStatus and DragOverStatus, auto-scroll, and move a template-driven adorner under the
 * pointer. All drag state lives in static fields, so only one drag is tracked at a time.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Infrastructure.WPF.Helpers;

namespace Pharmacy.Presentation.Module.Communications.UI.DragAndDrop
{
    public static class DragService
    {
         /// <summary>
         /// When true on a drop target, dragging over it activates the window the drag started in,
         /// if that window is not already active.
         /// </summary>
         public static readonly DependencyProperty ActivateOnDragProperty =
            DependencyProperty.RegisterAttached("ActivateOnDrag", typeof(bool), typeof(DragService),
                                                new FrameworkPropertyMetadata(false));

         
         /// <summary>
         /// When true on a drop target, each drag-over calls BringIntoView on it, provided it is a
         /// FrameworkElement.
         /// </summary>
         public static readonly DependencyProperty BringIntoViewOnDragProperty =
            DependencyProperty.RegisterAttached("BringIntoViewOnDrag", typeof(bool), typeof(DragService),
                                                new FrameworkPropertyMetadata(false));

        
         /// <summary>
         /// Set on a drop target to the effects its IDropTarget allowed on the last drag-over, and
         /// reset to None on leave and on drop, so styles can react to a hovering drag.
         /// </summary>
         public static readonly DependencyProperty DragOverStatusProperty =
            DependencyProperty.RegisterAttached("DragOverStatus", typeof(DragDropEffects), typeof(DragService),
                                                new FrameworkPropertyMetadata(DragDropEffects.None));

        
         /// <summary>
         /// A non-null IDragSource hooks the drag-source handlers on the element, which must be a
         /// FrameworkElement; null unhooks them.
         /// </summary>
         public static readonly DependencyProperty DragSourceProperty =
            DependencyProperty.RegisterAttached("DragSource", typeof(IDragSource), typeof(DragService),
                                                new FrameworkPropertyMetadata(null, DragSourceChanged));

        
         /// <summary>
         /// Set on the element being dragged to the effects the drag currently reports, and reset
         /// to None whenever the adorner closes.
         /// </summary>
         public static readonly DependencyProperty DragStatusProperty =
            DependencyProperty.RegisterAttached("DragStatus", typeof(DragDropEffects), typeof(DragService),
                                                new FrameworkPropertyMetadata(DragDropEffects.None));

        
         /// <summary>
         /// A non-null IDropTarget turns on AllowDrop and hooks the preview drag handlers; the
         /// element must be a UIElement, and null reverses both.
         /// </summary>
         public static readonly DependencyProperty DropTargetProperty =
            DependencyProperty.RegisterAttached("DropTarget", typeof(IDropTarget), typeof(DragService),
                                                new FrameworkPropertyMetadata(null, DropTargetChanged));

        /// <summary>
        /// True on the drag source from the start of a drag until the left button is seen released.
        /// </summary>
        public static readonly DependencyProperty IsDraggedProperty =
            DependencyProperty.RegisterAttached("IsDragged", typeof(bool), typeof(DragService),
                                                new FrameworkPropertyMetadata(false));


        /// <summary>
        /// Picks the template for the adorner drawn under the pointer; when it is not set on the
        /// dragged element, no adorner appears.
        /// </summary>
        public static readonly DependencyProperty DraggedTemplateSelectorProperty =
            DependencyProperty.RegisterAttached("DraggedTemplateSelector",
                                                typeof (DraggedTemplateSelector),
                                                typeof (DragService),
                                                new UIPropertyMetadata(null));
        

        /// <summary>
        /// The element whose drag is running. It is non-null only while DoDragDrop runs, and
        /// handlers use it to tell a drag started here from a foreign one.
        /// </summary>
        private static DependencyObject _draggedDependencyObject;
        /// <summary>
        /// Pointer position at left-button-down, relative to the source's window.
        /// </summary>
        private static Point _initialMousePosition;
        /// <summary>
        /// Pointer offset from the source element's top-left corner at drag start, which keeps the
        /// adorner at the grab point.
        /// </summary>
        private static Vector _initialMouseOffset;
        private static DraggedAdorner _draggedAdorner;
        /// <summary>
        /// Data from GetDragData for the current drag; the adorner displays it.
        /// </summary>
        private static object _draggedDataLocalContext;
        /// <summary>
        /// Window that receives temporary drag handlers and AllowDrop for the length of one drag.
        /// </summary>
        private static Window _currentDragRootWindow;
        /// <summary>
        /// Null outside a drag and false at its start; it takes the result of IDropTarget.Drop when
        /// a drop lands on a target of this service.
        /// </summary>
        private static bool? _dropSucceeded;
        /// <summary>
        /// Set on every left-button press; a press on a scroll bar blocks drag start until the next
        /// press.
        /// </summary>
        private static bool _clickedOnScrollbar;

        #region DragAdorner

        /// <summary>
        /// Every Get and Set accessor in the regions below throws ArgumentNullException for a null
        /// element before it touches the property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static DragDropEffects GetDragOverStatus(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (DragDropEffects)element.GetValue(DragOverStatusProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetDragOverStatus(DependencyObject element, DragDropEffects value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(DragOverStatusProperty, value);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static DragDropEffects GetDragStatus(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (DragDropEffects)element.GetValue(DragStatusProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetDragStatus(DependencyObject element, DragDropEffects value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(DragStatusProperty, value);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static bool GetIsDragged(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (bool)element.GetValue(IsDraggedProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetIsDragged(DependencyObject element, bool value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(IsDraggedProperty, value);
        }

        #endregion

        #region DropTarget

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static IDropTarget GetDropTarget(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (IDropTarget)element.GetValue(DropTargetProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetDropTarget(DependencyObject element, IDropTarget value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(DropTargetProperty, value);
        }

        #endregion

        #region DragSource

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static IDragSource GetDragSource(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (IDragSource)element.GetValue(DragSourceProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetDragSource(DependencyObject element, IDragSource value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(DragSourceProperty, value);
        }

        #endregion

        #region Drag Options

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetBringIntoViewOnDrag(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (bool)element.GetValue(BringIntoViewOnDragProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetBringIntoViewOnDrag(DependencyObject element, bool value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(BringIntoViewOnDragProperty, value);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static bool GetActivateOnDrag(DependencyObject element)
        {
            if (element == null) throw new ArgumentNullException("element");

            return (bool)element.GetValue(ActivateOnDragProperty);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetActivateOnDrag(DependencyObject element, bool value)
        {
            if (element == null) throw new ArgumentNullException("element");

            element.SetValue(ActivateOnDragProperty, value);
        }

        #endregion

        #region DragSource

        private static void DragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws when the property is attached to something that is not a
            // FrameworkElement.
            var dragSourceElement = (FrameworkElement)d;

            if (e.NewValue != null)
            {
                dragSourceElement.PreviewMouseLeftButtonDown += DragSourcePreviewMouseLeftButtonDown;
                dragSourceElement.PreviewMouseMove += DragSourcePreviewMouseMove;
                dragSourceElement.QueryContinueDrag += DragSourceQueryContinueDrag;
                dragSourceElement.GiveFeedback += DragSourceGiveFeedback;

                // Registers a one-time callback that replays this method with the new value as
                // null, which unhooks the four handlers when the element unloads or its dispatcher
                // starts shutting down.
                dragSourceElement.ExecuteWhenUnloaded(() => DragSourceChanged(dragSourceElement, new DependencyPropertyChangedEventArgs(e.Property, e.NewValue, null)));
            }
            else
            {
                dragSourceElement.PreviewMouseLeftButtonDown -= DragSourcePreviewMouseLeftButtonDown;
                dragSourceElement.PreviewMouseMove -= DragSourcePreviewMouseMove;
                dragSourceElement.QueryContinueDrag -= DragSourceQueryContinueDrag;
                dragSourceElement.GiveFeedback -= DragSourceGiveFeedback;
            }
        }

        private static void DragSourceGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Acts only for drags this service started: it turns off the default cursors and
            // copies the current effects into the dragged element's DragStatus.
            if (_draggedDependencyObject != null)
            {
                e.UseDefaultCursors = false;

                DragDropEffects dragStatusEffect = e.Effects;
                SetDragStatus(_draggedDependencyObject, dragStatusEffect);
            }
        }

        private static void DragSourceQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // NOTE: The mouse up event does not happen when doing a DragDrop()
            // so we need to check if the button is up, to determine that
            // the IsDragged status should be false.
            if (!e.KeyStates.HasFlag(DragDropKeyStates.LeftMouseButton))
            {
                // The sender is the element raising the event; the stored dragged element is used
                // when the sender is not a DependencyObject.
                var draggedDependencyObject = sender as DependencyObject ?? _draggedDependencyObject;
                SetIsDragged(draggedDependencyObject, false);
            }
        }

        private static void DragSourcePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press on a scroll bar, such as on its thumb, must not start a drag, so the
            // position is not recorded in that case.
            _clickedOnScrollbar = HitTestScrollBar(sender, e);
            if (_clickedOnScrollbar) return;

            _currentDragRootWindow = (sender as FrameworkElement).TryFindParent<Window>();
            _initialMousePosition = e.GetPosition(_currentDragRootWindow);
        }

        private static void DragSourcePreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button is held, the press was not on a scroll bar,
            // and the pointer has passed the system minimum drag distance.
            if (e.LeftButton == MouseButtonState.Pressed
                && !_clickedOnScrollbar
                && HasMouseMovedFarEnough(e))
            {
                var dragSourceElement = (FrameworkElement)sender;
                object dataContext = dragSourceElement.GetValue(FrameworkElement.DataContextProperty);

                IDragSource dragSource = GetDragSource(dragSourceElement);
                // The allowed effects and the dragged data are both computed from the element's
                // DataContext.
                DragDropEffects allowedEffects = dragSource.GetDragDropEffects(dataContext);

                // Custom local variables - used to work with 
                // the custom adorner...instead of the default one
                // provided by WPF.
                _dropSucceeded = false;
                object dragData = dragSource.GetDragData(dataContext);
                _draggedDataLocalContext = dragData;

                // Falls back to the element's own window when the press handler found none.
                if (_currentDragRootWindow == null)
                {
                    _currentDragRootWindow = Window.GetWindow(dragSourceElement);
                }

                // We need to know where the mouse was clicked relative
                // to the control/item that we are going to add the
                // fading adorner onto.
                _initialMouseOffset = _initialMousePosition - dragSourceElement.TranslatePoint(new Point(0, 0), _currentDragRootWindow);

                // The window's AllowDrop value is saved so it can be restored afterwards. It is
                // forced on so the window gets drag events over areas that are not drop targets
                // and can keep moving the adorner there.
                var originalDragRootWindowAllowDropState = false;

                if (_currentDragRootWindow != null)
                {
                    originalDragRootWindowAllowDropState = _currentDragRootWindow.AllowDrop;
                    _currentDragRootWindow.AllowDrop = true;
                    _currentDragRootWindow.DragEnter += CurrentDragRootWindow_OnDragEnter;
                    _currentDragRootWindow.DragOver += CurrentDragRootWindow_OnDragOver;
                    _currentDragRootWindow.DragLeave += CurrentDragRootWindow_OnDragLeave;
                }

                SetIsDragged(dragSourceElement, true);

                // From here until DoDragDrop returns, the other handlers treat the drag as one
                // started by this service.
                _draggedDependencyObject = dragSourceElement;

                // DoDragDrop blocks until the drag ends, so everything after it is cleanup for
                // this drag: clear the state, remove the adorner, restore the window, then report
                // the result.
                DragDrop.DoDragDrop(dragSourceElement, EncapsulateDraggedData(_draggedDataLocalContext), allowedEffects);

                _draggedDependencyObject = null;

                _draggedDataLocalContext = null;
                CloseDraggedAdorner();
                
                if (_currentDragRootWindow != null)
                {
                    _currentDragRootWindow.AllowDrop = originalDragRootWindowAllowDropState;
                    _currentDragRootWindow.DragEnter -= CurrentDragRootWindow_OnDragEnter;
                    _currentDragRootWindow.DragOver -= CurrentDragRootWindow_OnDragOver;
                    _currentDragRootWindow.DragLeave -= CurrentDragRootWindow_OnDragLeave;
                }

                _currentDragRootWindow = null;

                // DragEnded gets true only when a target's Drop returned true during this drag; a
                // drag that ends without such a drop reports the false set at its start.
                if (_dropSucceeded != null)
                {
                    dragSource.DragEnded(dragData, _dropSucceeded.Value);
                }
                // Returns to null so that nothing is reported between drags.
                _dropSucceeded = null;
            }
        }

        #endregion

        #region Event Callbacks
        private static void CurrentDragRootWindow_OnDragEnter(object sender, DragEventArgs e)
        {
            // Shows the adorner where the drag enters the window. Setting Effects to None means
            // the window itself accepts no drop; drop targets set their own effects in their
            // preview handlers.
            if (_currentDragRootWindow != null)
            {
                ShowOrUpdateDraggedAdorner(e.GetPosition(_currentDragRootWindow));
            }
            
            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        private static void CurrentDragRootWindow_OnDragOver(object sender, DragEventArgs e)
        {
            if (_currentDragRootWindow != null)
            {
                ShowOrUpdateDraggedAdorner(e.GetPosition(_currentDragRootWindow));
            }

            e.Effects = DragDropEffects.None;
            e.Handled = true;
        }

        private static void CurrentDragRootWindow_OnDragLeave(object sender, DragEventArgs e)
        {
            // Leaving the window removes the adorner; the next DragEnter or DragOver recreates it.
            CloseDraggedAdorner();
            e.Handled = true;
        }
        #endregion

        #region DropTarget

        private static void DropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast throws when the property is attached to something that is not a UIElement.
            var uiElement = (UIElement)d;

            if (e.NewValue != null)
            {
                uiElement.AllowDrop = true;
                uiElement.PreviewDrop += DropTargetPreviewDrop;
                uiElement.PreviewDragEnter += DropTargetPreviewDragEnter;
                uiElement.PreviewDragOver += DropTargetPreviewDragOver;
                uiElement.PreviewDragLeave += DropTargetPreviewDragLeave;
            }
            else
            {
                uiElement.AllowDrop = false;
                uiElement.PreviewDragEnter -= DropTargetPreviewDragEnter;
                uiElement.PreviewDragOver -= DropTargetPreviewDragOver;
                uiElement.PreviewDragLeave -= DropTargetPreviewDragLeave;
                uiElement.PreviewDrop -= DropTargetPreviewDrop;
            }
        }

        private static void DropTargetPreviewDragEnter(object sender, DragEventArgs e)
        {
            // Only a drag started by this service shows the adorner, positioned relative to that
            // drag's window.
            if (_draggedDependencyObject != null)
            {
                ShowOrUpdateDraggedAdorner(e.GetPosition(_currentDragRootWindow));
            }

            e.Handled = true;
        }

        private static void DropTargetPreviewDragLeave(object sender, DragEventArgs e)
        {
            var dependencyObjectDropTarget = (DependencyObject)sender;
            // Clears the target's DragOverStatus so that bindings which highlight it reset when
            // the pointer leaves.
            SetDragOverStatus(dependencyObjectDropTarget, DragDropEffects.None);

            e.Handled = true;
        }

        private static void DropTargetPreviewDrop(object sender, DragEventArgs e)
        {
            var dependencyObjectDropTarget = (DependencyObject)sender;

            IDropTarget dropTarget = GetDropTarget(dependencyObjectDropTarget);

            // The packed data goes to the target's IDropTarget. The result is stored in
            // _dropSucceeded, which the drag source reads after DoDragDrop returns.
            DraggedData draggedData = ExtractDraggedData(e);

            _dropSucceeded = dropTarget.Drop(draggedData);

            SetDragOverStatus(dependencyObjectDropTarget, DragDropEffects.None);

            CloseDraggedAdorner();

            _draggedDataLocalContext = null;

            e.Handled = true;
        }

        private static void DropTargetPreviewDragOver(object sender, DragEventArgs e)
        {
            var dependencyObjectDropTarget = (DependencyObject)sender;

            // Runs on every pointer movement over the target. Optional activation and
            // bring-into-view come first. Then IDropTarget picks the allowed effects, which go on
            // the event, on the dragged element's DragStatus and on the target's DragOverStatus.
            // The adorner moves, and the view auto-scrolls last.
            if (GetActivateOnDrag(dependencyObjectDropTarget))
            {
                if (_currentDragRootWindow != null && !_currentDragRootWindow.IsActive)
                {
                    _currentDragRootWindow.Activate();
                }
            }

            if (GetBringIntoViewOnDrag(dependencyObjectDropTarget))
            {
                var frameworkElementDropTarget = dependencyObjectDropTarget as FrameworkElement;

                if (frameworkElementDropTarget != null)
                {
                    frameworkElementDropTarget.BringIntoView();
                }
            }

            IDropTarget dropTarget = GetDropTarget(dependencyObjectDropTarget);
            DraggedData draggedData = ExtractDraggedData(e);
            
            DragDropEffects dragDropEffects = dropTarget.GetDropEffects(draggedData);
            e.Effects = dragDropEffects;

            if (_draggedDependencyObject != null)
            {
                SetDragStatus(_draggedDependencyObject, dragDropEffects);
            }
            SetDragOverStatus(dependencyObjectDropTarget, dragDropEffects);

            // Foreign drags, and drags without a known window, update the statuses but draw no
            // adorner.
            if (_draggedDependencyObject != null && _currentDragRootWindow != null)
            {
                ShowOrUpdateDraggedAdorner(e.GetPosition(_currentDragRootWindow));
            }

            e.Handled = true;

            Scroll(sender as DependencyObject, e);
        }

        #endregion

        #region Helpers

        private static object EncapsulateDraggedData(object data)
        {
            // Wraps the data in a DataObject under the custom format name; null data gives an
            // empty DataObject.
            var dataObject = new DataObject();

            if (data != null)
            {
                // GetDataFormat registers the format name the first time it is asked for.
                DataFormat dataFormat = DataFormats.GetDataFormat("SyrafenMessageDrag");
                dataObject.SetData(dataFormat.Name, data);
            }

            return dataObject;
        }
        
        private static DraggedData ExtractDraggedData(DragEventArgs e)
        {
            // Reads back the value stored under the same format name; GetData returns null when
            // the dragged data has no such format.
            var draggedData = new DraggedData {Values = {["SyrafenMessageDrag"] = e.Data.GetData("SyrafenMessageDrag")}};

            return draggedData;
        }

        private static bool HasMouseMovedFarEnough(MouseEventArgs e)
        {
            // For example, if both system thresholds were 4 and the pointer moved 3 pixels across
            // and 5 pixels down, the vertical move exceeds 4 and the drag starts.
            Vector diff = _initialMousePosition - e.GetPosition(null);

            return Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance;
        }


        private static void Scroll(DependencyObject o, DragEventArgs e)
        {
            // Scrolls the first ScrollViewer found among the target's visual descendants; a target
            // without one is not scrolled.
            var scroller = o.GetVisualDescendent<ScrollViewer>();
            if (scroller == null) return;
            Point mousePosition = e.GetPosition(scroller);
            // The edge zone is twice the font size, capped at half the height. For example,
            // FontSize 12 and ActualHeight 300 give a zone of min(24, 150) = 24 pixels.
            double zone = Math.Min(scroller.FontSize * 2, scroller.ActualHeight / 2);

            // At most one line of scrolling happens per drag-over, checked in the order right,
            // left, down, up, and only while the view is not already at that end.
            if (mousePosition.X >= scroller.ActualWidth - zone && scroller.HorizontalOffset < (scroller.ExtentWidth - scroller.ViewportWidth))
            {
                scroller.LineRight();
            }
            else if (mousePosition.X < zone && scroller.HorizontalOffset > 0)
            {
                scroller.LineLeft();
            }
            else if (mousePosition.Y >= scroller.ActualHeight - zone && scroller.VerticalOffset < (scroller.ExtentHeight - scroller.ViewportHeight))
            {
                scroller.LineDown();
            }
            else if (mousePosition.Y < zone && scroller.VerticalOffset > 0)
            {
                scroller.LineUp();
            }
        }

        private static bool HitTestScrollBar(object sender, MouseButtonEventArgs e)
        {
            // Hit-tests at the press point and walks up from the visual that was hit, looking for
            // an enclosing ScrollBar.
            var hitResult = VisualTreeHelper.HitTest((Visual)sender, e.GetPosition((IInputElement)sender));
            return hitResult.VisualHit.GetAncestor<ScrollBar>() != null;
        }
        
        private static void ShowOrUpdateDraggedAdorner(Point currentPosition)
        {
            // The adorner is created the first time a template selector is found on the dragged
            // element, in that element's adorner layer, and is reused after that.
            var templateSelector = (DataTemplateSelector)_draggedDependencyObject.GetValue(DraggedTemplateSelectorProperty);
            if (_draggedAdorner == null && templateSelector != null)
            {
                var adornerLayer = AdornerLayer.GetAdornerLayer((Visual)_draggedDependencyObject);
                _draggedAdorner = new DraggedAdorner(_draggedDataLocalContext,
                                         templateSelector,
                                         (UIElement)_draggedDependencyObject,
                                         adornerLayer);
            }

            if (_draggedAdorner != null)
            {
                // need to take mouseOffset into consideration and keep the adorner
                // exactly where you originally grabbed it.
                _draggedAdorner.SetPosition(currentPosition.X - _initialMousePosition.X + _initialMouseOffset.X, 
                                            currentPosition.Y - _initialMousePosition.Y + _initialMouseOffset.Y);
            }
        }

        /// <summary>
        /// Can be called repeatedly: it detaches any adorner and resets the dragged element's
        /// DragStatus to None.
        /// </summary>
        private static void CloseDraggedAdorner()
        {
            if (_draggedAdorner != null)
            {
                _draggedAdorner.Detach();
                _draggedAdorner = null;
            }

            if (_draggedDependencyObject != null)
            {
                SetDragStatus(_draggedDependencyObject, DragDropEffects.None);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public static void SetDraggedTemplateSelector(DependencyObject obj, DraggedTemplateSelector value)
        {
            obj.SetValue(DraggedTemplateSelectorProperty, value);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [AttachedPropertyBrowsableForType(typeof(UIElement))]
        public static DataTemplate GetDraggedTemplateSelector(DependencyObject obj)
        {
            return (DataTemplate)obj.GetValue(DraggedTemplateSelectorProperty);
        }

        #endregion
    }
}
