/*
 * Sets up the control that shows the original work order. The view model is attached before the
 * XAML is built, and after load, focus goes to the first focusable element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for ViewOriginalWorkOrderView.xaml
    /// </summary>
    public partial class ViewOriginalWorkOrderView : UserControl
    {
        public ViewOriginalWorkOrderView()
        {
            DataContext = Helpers.ViewModelCreator.TryCreate<ViewModels.ViewOriginalWorkOrderViewModel>();
            
            InitializeComponent();
            
            Loaded += (sender, args) => {
                // Deferred so that focus moves once the Loaded handling has finished.
                Dispatcher.BeginInvoke(new System.Action(() => {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };

        }
    }
}
