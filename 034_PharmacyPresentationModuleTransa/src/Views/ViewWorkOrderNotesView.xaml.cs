/*
 * Sets up the work order notes control. It gets its view model before the XAML is built, and after
 * each load, focus goes to its first focusable element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for ViewWorkOrderNotesView.xaml
    /// </summary>
    public partial class ViewWorkOrderNotesView : UserControl
    {
        public ViewWorkOrderNotesView()
        {
            DataContext = Helpers.ViewModelCreator.TryCreate<ViewModels.ViewWorkOrderNotesViewModel>();

            InitializeComponent();
            
            Loaded += (sender, args) => {
                // Queued rather than run inline, so the focus move comes after Loaded.
                Dispatcher.BeginInvoke(new System.Action(() => {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }));
            };
        }
    }
}
