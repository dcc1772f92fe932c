/*
 * Sets up the work order update control, attaching its view model before the XAML is built; focus
 * returns to its first focusable element whenever its visibility changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderUpdateView.xaml
    /// </summary>
    public partial class WorkOrderUpdateView : UserControl
    {
        public WorkOrderUpdateView()
        {
            DataContext = Helpers.ViewModelCreator.TryCreate<ViewModels.WorkOrderUpdateViewModel>();
            
            InitializeComponent();
        }

        /// <summary>
        /// Changes in either direction are handled alike; the focus move is queued so it runs after
        /// the change is processed.
        /// </summary>
        private void WorkOrderVisibilityChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            Dispatcher.BeginInvoke(new System.Action(() => {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
        }
    }
}
