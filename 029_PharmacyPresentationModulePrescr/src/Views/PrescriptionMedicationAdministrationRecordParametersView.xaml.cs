/*
 * Code-behind for a WPF view that sets the parameters of a medication administration record
 * printout. It gets its view model, puts focus on the first control once loaded, and lets Enter
 * run the OK command. It also handles drag-and-drop of page layout items, either from an available
 * list into a current list or within the current list. Each press or touch handler records the
 * list the drag started from in _dragSource, and the Drop handler reads that field to choose
 * between adding and reordering, then clears it. GetDataFromListBox turns a pointer position into
 * the bound item, and the drag-over handler scrolls the current list near its edges.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionMedicationAdministrationRecordParametersView.xaml
    /// </summary>                                          
    public partial class PrescriptionMedicationAdministrationRecordParametersView
    {
        public PrescriptionMedicationAdministrationRecordParametersView()
        {
            InitializeComponent();
            // Most handlers below check DataContext for null before casting it, so a view model
            // that cannot be created does not cause a cast on a null value.
            DataContext = ViewModelCreator.TryCreateByInterface<IPrescriptionMedicationAdministrationRecordParametersViewModel>();

            Loaded += delegate
            {
                // BeginInvoke defers the focus move until after Loaded, when the child controls
                // can accept focus; First picks the first focusable element in tab order.
                Dispatcher.BeginInvoke(new Action(() => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First))));
            };
            PreviewKeyDown += OnPreviewKeyDown;

        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The cast is to the concrete view model type, so a view model of any other type that
            // implements the interface leaves Enter unhandled here.
            var model = DataContext as PrescriptionMedicationAdministrationRecordParametersViewModel;
            if (model == null)
            {
                return;
            }
            // In editor mode, Enter is left to the control being edited instead of triggering OK.
            if (model.IsEditorMode)
            {
                return;
            }

            // The helper's return value decides whether the key stops routing.
            e.Handled = ViewHelper.SaveOnEnter(e, OkButton, model.OkCommand.CanExecute, model.OkCommand.Execute);
        }

        /// <summary>
        /// Set by each press or touch handler when a drag starts, then read and reset to null by
        /// the Drop handler to tell where the dropped item came from.
        /// </summary>
        private ListBox _dragSource = null;

        private void AvailablePrintingObjectListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Store the mouse position
            ListBox listBox = (ListBox)sender;
            _dragSource = listBox;

            object data = GetDataFromListBox(listBox, e.GetPosition(listBox));

            // Only drag when user drag a row, not when user click the scroll bar 
            if (data != null && e.ClickCount == 1)
            {
                // Only the first click on an item starts a drag. The second click of a
                // double-click has ClickCount 2 and is left unhandled, so MouseDoubleClick can
                // still fire.
                e.Handled = true;
                if (DataContext != null)
                {
                    ((MedicationAdministrationRecordParametersBaseViewModel)DataContext).SelectedAvailableMarChartPrintingObject = (EnumViewModel<PrintingMarChartPageLayout>)data;
                    // Copy leaves the item in the available list. DoDragDrop blocks until the drop
                    // ends, so the Drop handler runs before this call returns.
                    DragDrop.DoDragDrop(listBox, data, DragDropEffects.Copy);
                }
            }
        }

        private void AvailablePrintingObjectListBox_OnTouchMove(object sender, TouchEventArgs e)
        {
            // Store the mouse position
            ListBox listBox = (ListBox)sender;
            _dragSource = listBox;

            // Touch movement starts a drag with no click-count check.
            object data = GetDataFromListBox(listBox, e.GetTouchPoint(listBox).Position);

            // Only drag when user drag a row, not when user click the scroll bar 
            if (data != null)
            {
                e.Handled = true;
                if (DataContext != null)
                {
                    ((MedicationAdministrationRecordParametersBaseViewModel)DataContext).SelectedAvailableMarChartPrintingObject = (EnumViewModel<PrintingMarChartPageLayout>)data;
                    DragDrop.DoDragDrop(listBox, data, DragDropEffects.Copy);
                }
            }
        }

        private void CurrentPrintingObjectListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Store the mouse position
            ListBox listBox = (ListBox)sender;
            _dragSource = listBox;

            object data = GetDataFromListBox(listBox, e.GetPosition(listBox));
            if (data != null)
            {
                e.Handled = true;
                if (DataContext != null)
                {
                    ((MedicationAdministrationRecordParametersBaseViewModel)DataContext).SelectedCurrentMarChartPrintingObject = (EnumViewModel<PrintingMarChartPageLayout>)data;
                    // Move marks a reorder within the current list.
                    DragDrop.DoDragDrop(listBox, data, DragDropEffects.Move);
                }
            }
        }

        private void CurrentPrintingObjectListBox_OnTouchDown(object sender, TouchEventArgs e)
        {
            //Store the mouse position
            var listBox = (ListBox)sender;
            _dragSource = listBox;

            var data = GetDataFromListBox(listBox, e.GetTouchPoint(listBox).Position);
            if (data != null)
            {
                e.Handled = true;
                // Unlike the mouse path, this one starts the drag without checking DataContext or
                // setting the view model's selected item.
                DragDrop.DoDragDrop(listBox, data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Hit-tests the point, then walks up the visual tree until ItemFromContainer recognises an
        /// item container. For example, a click on text inside an item template climbs to its
        /// ListBoxItem and returns the bound item. It returns null when nothing is hit, when it
        /// meets a Button or reaches the ListBox or the root, or when it finds no container.
        /// </summary>
        private static object GetDataFromListBox(ListBox source, Point point)
        {
            var element = source.InputHitTest(point) as UIElement;

            if (element != null)
            {
                // Find the data behind the ListBoxItem
                object data = DependencyProperty.UnsetValue;
                while (data == DependencyProperty.UnsetValue)
                {
                    // Walk up the visual tree to find the object that 
                    // the data is bound to
                    data = source.ItemContainerGenerator.ItemFromContainer(element);

                    if (data == DependencyProperty.UnsetValue)
                    {
                        // Try the next parent up the tree 
                        element = VisualTreeHelper.GetParent(element) as UIElement;
                    }

                    // A Button met on the way up cancels the lookup, so a click on a button inside
                    // an item does not start a drag.
                    if (element is Button)
                    {
                        return null;
                    }

                    // Reached the ListBox itself, give up
                    if (element == null || element.Equals(source))
                    {
                        return null;
                    }
                }

                if (data != DependencyProperty.UnsetValue)
                {
                    return data;
                }
            }

            return null;
        }

        private void CurrentPrintingObjectListBox_Drop(object sender, DragEventArgs e)
        {
            // Obtain the item under the drop position
            var listBox = (ListBox)sender;
            // Null when the drop lands on empty space, such as below the last item; the view model
            // methods then receive null as the target.
            object currentItemDropped = GetDataFromListBox(listBox, e.GetPosition(listBox));

            // Obtain the data shared to this application
            var dataShared = e.Data.GetData(typeof(EnumViewModel<PrintingMarChartPageLayout>));

            // a new item is added
            if (DataContext != null && _dragSource != null && _dragSource.Equals(AvailablePrintingObjectListBox))
            {
                ((MedicationAdministrationRecordParametersBaseViewModel)DataContext).DropNewItem((EnumViewModel<PrintingMarChartPageLayout>)dataShared, (EnumViewModel<PrintingMarChartPageLayout>)currentItemDropped);
            }
            // an existing item is moved within the same list
            else if (DataContext != null && _dragSource != null && _dragSource.Equals(CurrentPrintingObjectListBox))
            {
                ((MedicationAdministrationRecordParametersBaseViewModel)DataContext).DropMoveItem((EnumViewModel<PrintingMarChartPageLayout>)dataShared, (EnumViewModel<PrintingMarChartPageLayout>)currentItemDropped);
            }

            e.Handled = true;
            _dragSource = null;
        }


        public void AvailablePrintingObjectListBox_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // The first click of the double-click has already set the selected available item in
            // the mouse-down handler.
            if (DataContext != null) ((MedicationAdministrationRecordParametersBaseViewModel)DataContext).ExecuteAddNewPrintingObject();
        }

        private void CurrentPrintingObjectListBox_OnDragOver(object sender, DragEventArgs e)
        {
            ScrollListBoxOnDragAndDrop(sender, e);
        }

        /// <summary>
        /// Auto-scrolls during a drag. When the pointer is within 10 px of the sender's top or
        /// bottom edge, the first ScrollViewer inside it moves one offset unit per DragOver event.
        /// For example, with a height of 200 and Y = 195, 195 &gt; 190, so the offset goes up by 1.
        /// </summary>
        private void ScrollListBoxOnDragAndDrop(object sender, DragEventArgs e)
        {
            var parent = sender as FrameworkElement;
            if (parent == null) return;

            var listBox = GetFirstVisualChild<ScrollViewer>(parent);
            if (listBox == null) return;

            var point = e.GetPosition(parent);
            const int distance = 10; // the distance from the boundary
            if (point.Y < distance)
            {
                listBox.ScrollToVerticalOffset(listBox.VerticalOffset - 1);

            }
            else if (point.Y > parent.ActualHeight - distance)
            {
                listBox.ScrollToVerticalOffset(listBox.VerticalOffset + 1);
            }
        }

        /// <summary>
        /// Depth-first search through children in index order. A match deep inside an earlier child
        /// wins over a shallower match in a later child. Returns null for null input or when no
        /// match exists.
        /// </summary>
        public static T GetFirstVisualChild<T>(DependencyObject depObj)
            where T : DependencyObject
        {

            if (depObj == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);
                var result = (child as T);
                if (result != null)
                {
                    return result;
                }
                else
                {
                    var childChild = GetFirstVisualChild<T>(child);
                    if (childChild != null)
                    {
                        return childChild;
                    }
                }
            }

            return null;
        }
    }
}
