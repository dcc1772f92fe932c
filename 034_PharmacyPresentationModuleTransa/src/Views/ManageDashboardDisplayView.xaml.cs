/*
 * Builds the dashboard display control, then gives it a view model as its data context; once the
 * control has loaded, keyboard focus goes to its first focusable element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for ManageDashboardDisplayView.xaml
    /// </summary>
    public partial class ManageDashboardDisplayView : UserControl
    {
        public ManageDashboardDisplayView()
        {
            InitializeComponent();
            DataContext = Helpers.ViewModelCreator.TryCreate<ViewModels.ManageDashboardDisplayViewModel>();


            Loaded += (sender, args) => {
                // Queued on the dispatcher so that focus moves after the Loaded handling ends.
                Dispatcher.BeginInvoke(new System.Action(() => {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };
        }
    }
}
