/*
 * Whenever the control's data context becomes an IEventsHistoryViewModel, this code-behind gives
 * that view model a callback that scrolls the events grid back to its top. The callback does not
 * keep a reference to the ScrollViewer. Each time it runs, it finds the ScrollViewer again by
 * walking the grid's visual tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Pharmacy.Presentation.Container.Interface.EventsHistory;

namespace Pharmacy.Presentation.Views
{
    public partial class EventsHistoryView
    {
        public EventsHistoryView()
        {
            this.InitializeComponent();
        }
        
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                IEventsHistoryViewModel vm = e.NewValue as IEventsHistoryViewModel;
                if (vm != null)
                {
                    // The lambda captures this view, so the view model can ask for a scroll
                    // without holding any WPF control itself.
                    vm.ScrollGridToTop = new Action(
                        () =>
                            {
                                if (this.EventsHistoryDataGrid != null)
                                {
                                    PresentationSource intPtr =
                                        PresentationSource.FromVisual(this.EventsHistoryDataGrid);

                                    // A null presentation source means the grid is not attached to
                                    // a displayed visual tree, so there is no template to walk and
                                    // the callback does nothing.
                                    if (intPtr != null)
                                    {
                                        int numberOfControls = VisualTreeHelper.GetChildrenCount(this.EventsHistoryDataGrid);

                                        if (numberOfControls > 0)
                                        {
                                            // This relies on the grid template's first visual
                                            // child being a Decorator whose Child is the grid's
                                            // ScrollViewer.
                                            Decorator border = VisualTreeHelper.GetChild(this.EventsHistoryDataGrid, 0) as Decorator;
                                            if (border != null)
                                            {
                                                ScrollViewer scrollViewer = border.Child as ScrollViewer;
                                                scrollViewer.ScrollToTop();
                                            }
                                        }
                                    }
                                }
                            });
                }
            }
        }
    }
}
