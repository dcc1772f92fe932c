/*
 * Code-behind that attaches the external-provider selection view model and, after loading, moves
 * focus to the control after Cancel in tab order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for RxSelectExternalProviderView.xaml
    /// </summary>
    public partial class RxSelectExternalProviderView : UserControl
    {
        public RxSelectExternalProviderView()
        {
            InitializeComponent();
            DataContext = Helpers.ViewModelCreator.TryCreate<RxSelectExternalProviderViewModel>();
            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher so the move runs after the Loaded handler returns; the
                // target is the next tab stop after CancelButton.
                Dispatcher.BeginInvoke(new Action(() => { CancelButton.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); }));
            };
        }
    }
}
