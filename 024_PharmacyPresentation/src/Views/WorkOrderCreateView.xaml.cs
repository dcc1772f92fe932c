/*
 * Code-behind for the work-order creation control. It loads the XAML and takes its data context
 * from ViewModelCreator.TryCreate, and on every visibility change it queues a move of keyboard
 * focus to the first focusable element.
 */
using Newtonsoft.Json.Linq;
using Pharmacy.Presentation.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderCreateView.xaml
    /// </summary>
    public partial class WorkOrderCreateView : UserControl
    {
        public WorkOrderCreateView()
        {
            InitializeComponent();
            this.DataContext = ViewModelCreator.TryCreate<ViewModel.WorkOrderCreateViewModel>();
        }

        private void WorkOrderVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This is queued on the dispatcher rather than run inline, so the focus move happens
            // after this handler returns.
            this.Dispatcher.BeginInvoke(
                new Action(() => this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First))), Array.Empty<object>());
        }
    }
}
