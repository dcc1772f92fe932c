/*
 * Code-behind for a message view that takes its view model from a helper and, once loaded, moves
 * keyboard focus to the next element in tab order.
 */
using Pharmacy.Presentation.Helpers;
using System.Windows;
using System.Windows.Input;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ShowMessageView.xaml
    /// </summary>
    public partial class ShowMessageView
    {
        public ShowMessageView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ViewModel.ShowMessageViewModel>();
            // The focus move is queued on the dispatcher rather than run inside the Loaded handler
            // itself.
            Loaded += (sender, e) => Dispatcher.BeginInvoke(new System.Action(() => MoveFocus(new TraversalRequest(FocusNavigationDirection.Next))));
        }
    }
}
