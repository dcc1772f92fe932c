/*
 * Sets up the control for moving to another work order. The view model is attached before the XAML
 * is built, and after load, focus goes to the first focusable element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for MoveToAnotherWorkOrderView.xaml
    /// </summary>
    public partial class MoveToAnotherWorkOrderView : UserControl
    {
        public MoveToAnotherWorkOrderView()
        {
            DataContext = Helpers.ViewModelCreator.TryCreate<ViewModels.MoveToAnotherWorkOrderViewModel>();
            
            // Elements created here already inherit the data context set above.
            InitializeComponent();
            
            Loaded += (sender, args) => {
                Dispatcher.BeginInvoke(new System.Action(() => {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };
        }
    }
}
